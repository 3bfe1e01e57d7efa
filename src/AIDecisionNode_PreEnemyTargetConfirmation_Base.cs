/// <summary>
/// 预选敌方目标确认_基础型：上次锁定的敌人仍可用时继续以它为目标
/// </summary>
public abstract class AIDecisionNode_PreEnemyTargetConfirmation_Base : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mTargetConfirmed;

    public override bool Condition
    {
        get { return mTargetConfirmed; }
    }

    /// <summary>
    /// A skill that asks for a new target never keeps the previous one.
    /// </summary>
    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mTargetConfirmed = false;
        if (Host.ForceNewTarget || !Host.PreEnemyTargetIsValid)
        {
            return;
        }
        if (!Host.MatchSkillTargetCondition(Host.AITarget_PreEnemy, true))
        {
            return;
        }
        Host.SetAITarget(Host.AITarget_PreEnemy);
        mTargetConfirmed = Host.AITargetIsValid;
    }
}
