/// <summary>
/// 相机控制器：游戏启动时创建，每帧随游戏逻辑更新（相机本身由主相机代理在帧末放置）
/// </summary>
public class CameraController
{
    private static CameraController _mInstance = null;
    public static CameraController Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new CameraController();
            }
            return _mInstance;
        }
    }

    private float mElapsedTime = 0f;

    /// <summary>
    /// 自启动以来的逻辑时间
    /// </summary>
    public float ElapsedTime
    {
        get { return mElapsedTime; }
    }

    /// <summary>
    /// Replaces the instance, which restarts ElapsedTime at 0; if Start is never called, Instance
    /// creates one on first use.
    /// </summary>
    public static void Start()
    {
        _mInstance = new CameraController();
    }

    public void Update(float _deltaTime)
    {
        // Sums only the deltas passed in, so the clock stops whenever Update is not called, unlike
        // Unity's own time.
        mElapsedTime += _deltaTime;
    }
}
