public enum FriendTiliState
{
}
