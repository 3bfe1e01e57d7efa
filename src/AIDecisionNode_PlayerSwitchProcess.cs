/// <summary>
/// 玩家NPC是否跟随：手动角色走玩家AI系统，其余走好友AI系统
/// </summary>
public class AIDecisionNode_PlayerSwitchProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mCondition;

    /// <summary>
    /// True for the character under manual control.
    /// </summary>
    public override bool Condition
    {
        get { return mCondition; }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mCondition = Host.HostManual;
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PlayerSwitchProcess; }
    }
}
