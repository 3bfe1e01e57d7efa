/// <summary>
/// 受保护的NPC朋友即将死亡时进行保护
/// </summary>
public class AIDecisionNode_ProtectionLogicProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mCondition;

    /// <summary>
    /// True when the host must fight where it stands: it is not a friend of the player, or it was just hit.
    /// </summary>
    public override bool Condition
    {
        get { return mCondition; }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mCondition = !Host.Master.Friend || Host.HostManual || Host.ValidHostHitedEvent;
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ProtectionLogicProcess; }
    }
}
