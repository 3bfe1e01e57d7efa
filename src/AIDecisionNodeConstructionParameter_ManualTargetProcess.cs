/// <summary>
/// 手动点中角色后，AI改为攻击目标 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_ManualTargetProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{

    /// <summary>
    /// Declares no links here, so its branches come from the condition-branch base; the factory
    /// builds AIDecisionNode_ManualTargetProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualTargetProcess; }
    }
}
