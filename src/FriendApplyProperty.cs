public class FriendApplyProperty
{
}
