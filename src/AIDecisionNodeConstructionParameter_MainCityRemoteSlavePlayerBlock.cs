/// <summary>
/// 主城系统远程控制玩家跟随逻辑：同步来的位置离当前位置较远时移动过去 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Move branch, taken when the synced position is far off; NextNodeSTBY is the other branch.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNodeMove;
    public AIDecisionNodeConstructionParameterBase NextNodeSTBY;

    /// <summary>
    /// Makes AIDecisionNodeCreater build a new AIDecisionNode_MainCityRemoteSlavePlayerBlock.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityRemoteSlavePlayerBlock; }
    }
}
