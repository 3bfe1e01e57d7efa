/// <summary>
/// 空间中的实体：有位置，可以被命令移动到某个位置
/// </summary>
public class SpaceEntity
{
    private ViVector3 mPosition = new ViVector3();
    private ViVector3 mMoveTarget = new ViVector3();
    private bool mMoving = false;
    private bool mStarted = false;

    /// <summary>
    /// 实体ID
    /// </summary>
    public ulong ID { get; set; }

    /// <summary>
    /// 当前位置
    /// </summary>
    public ViVector3 Position
    {
        get { return mPosition; }
        set { mPosition = value; }
    }

    public void Start()
    {
        mStarted = true;
    }

    /// <summary>
    /// Records the destination of a move; the controller of the entity walks it there.
    /// </summary>
    public void MoveTo(ViVector3 _position)
    {
        mMoveTarget = _position;
        mMoving = true;
    }
}
