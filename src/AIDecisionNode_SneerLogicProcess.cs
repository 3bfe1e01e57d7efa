/// <summary>
/// 检测角色是否被嘲讽
/// </summary>
public class AIDecisionNode_SneerLogicProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mCondition;

    /// <summary>
    /// True while the host is taunted: a forced enemy is set and the host does not resist taunts.
    /// </summary>
    public override bool Condition
    {
        get { return mCondition; }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mCondition = !Host.Config.AntiSneer && !Host.Master.Hero && Host.EnforcementEnemyIsValid;
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SneerLogicProcess; }
    }
}
