//玩家代码块1 预选友方目标
public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_PlayerBlock1 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// Sets nothing beyond what the condition-branch base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_PlayerBlock1() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_PreFriendTargetConfirmation_PlayerBlock1
    /// for this description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_PlayerBlock1; }
    }
}
