public class FriendshipProperty
{
}
