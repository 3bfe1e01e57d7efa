/// <summary>
/// 检测角色是否被嘲讽 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_SneerLogicProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{

    /// <summary>
    /// Branches come from the condition-branch base; the factory builds
    /// AIDecisionNode_SneerLogicProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SneerLogicProcess; }
    }
}
