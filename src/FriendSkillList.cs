/// <summary>
/// Class with no fields; its serializer writes nothing for it.
/// </summary>
public class FriendSkillList
{
}
