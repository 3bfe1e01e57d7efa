/// <summary>
/// Single instance of the UIChatFriendDataManager.
/// </summary>
public class UIChatFriendDataManager
{
    static UIChatFriendDataManager _mInstance = null;
    public static UIChatFriendDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIChatFriendDataManager();
            }
            return _mInstance;
        }
    }
}
