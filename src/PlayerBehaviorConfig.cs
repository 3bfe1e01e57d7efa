/// <summary>
/// Static tuning values, read through the type; the empty constructor gives instances no state.
/// </summary>
public class PlayerBehaviorConfig
{
    public PlayerBehaviorConfig()
    {
        
    }
    public static readonly float mAutoSearchNormalAttackTargetMaxDistance = 10f;
    public static readonly float mAutoUpdateTargetInfoTimeLenght = 0.2f;
    public static readonly int mMaxNormalSegments = 24;
    public static readonly float NeedRecalcMovePathInAutoMoveToTargetDistance = 1f;
}
