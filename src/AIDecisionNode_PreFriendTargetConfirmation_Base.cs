/// <summary>
/// 预选友方目标确认_基础型：上次锁定的友方仍可用时继续以它为目标
/// </summary>
public abstract class AIDecisionNode_PreFriendTargetConfirmation_Base : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mTargetConfirmed;

    public override bool Condition
    {
        get { return mTargetConfirmed; }
    }

    /// <summary>
    /// Runs the inherited step first, then clears mTargetConfirmed so it can only be set in this
    /// pass. ForceNewTarget bypasses the reuse, and the result is read back from AITargetIsValid
    /// after SetAITarget.
    /// </summary>
    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mTargetConfirmed = false;
        if (Host.ForceNewTarget || !Host.PreFriendTargetIsValid)
        {
            return;
        }
        if (!Host.MatchSkillTargetCondition(Host.AITarget_PreFriend, false))
        {
            return;
        }
        Host.SetAITarget(Host.AITarget_PreFriend);
        mTargetConfirmed = Host.AITargetIsValid;
    }
}
