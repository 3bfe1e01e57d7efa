/// <summary>
/// 特殊事件处理：有特殊技能时先释放，否则继续后续流程 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_SpecialEventProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Taken when a special skill exists, so that it fires first.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecSpecialEventSkill;
    /// <summary>
    /// Taken otherwise, to carry on with the rest of the flow.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ContinueFollowStep;

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_SpecialEventProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SpecialEventProcess; }
    }
}
