public class FindFriendProperty
{
}
