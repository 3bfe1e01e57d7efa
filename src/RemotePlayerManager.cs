/// <summary>
/// 远程玩家管理（主城中的其他玩家）；启动时初始化一次
/// </summary>
public class RemotePlayerManager
{
    private static RemotePlayerManager _mInstance = null;
    /// <summary>
    /// Created on first access; every later access returns the same object.
    /// </summary>
    public static RemotePlayerManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new RemotePlayerManager();
            }
            return _mInstance;
        }
    }

    private bool mInited = false;

    /// <summary>
    /// Only the first call sets mInited; later calls return at once, and nothing else is set up
    /// here.
    /// </summary>
    public void Init()
    {
        if (mInited)
        {
            return;
        }
        mInited = true;
    }
}
