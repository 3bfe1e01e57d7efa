/// <summary>
/// Class with no members; its instances carry no data of their own.
/// </summary>
public class FriendInfoProperty
{
}
