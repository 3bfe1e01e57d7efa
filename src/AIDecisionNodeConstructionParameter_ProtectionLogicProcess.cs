/// <summary>
/// 受保护的NPC朋友即将死亡时进行保护 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_ProtectionLogicProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{

    /// <summary>
    /// Declares no links here, so its branches come from the condition-branch base; the factory
    /// builds AIDecisionNode_ProtectionLogicProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ProtectionLogicProcess; }
    }
}
