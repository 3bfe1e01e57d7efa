/// <summary>
/// AI类型切换：普通NPC类型进入常规流程 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_AIType_Switch : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// The only outgoing link, followed for the normal NPC type.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_NormalNPCType;

    /// <summary>
    /// Makes AIDecisionNodeCreater.CreateNode build a new AIDecisionNode_AIType_Switch.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIType_Switch; }
    }
}
