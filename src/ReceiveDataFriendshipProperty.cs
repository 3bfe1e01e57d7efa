public class ReceiveDataFriendshipProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 TodayFightStoreCount;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator FriendshipProperty(ReceiveDataFriendshipProperty node)
    {
        FriendshipProperty value = new FriendshipProperty();

        return value;
    }
}
