/// <summary>
/// AI躲闪处理单元：受击后向攻击者的反方向移动 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_AIDodgeProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Description of the node that carries out the dodge move.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_MoveAction;

    /// <summary>
    /// AIDecisionNodeCreater switches on this identifier to build AIDecisionNode_AIDodgeProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDodgeProcess; }
    }
}
