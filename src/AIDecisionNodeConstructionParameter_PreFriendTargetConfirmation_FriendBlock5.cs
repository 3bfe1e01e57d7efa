//友方代码块5 预选友方目标
public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock5 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// Sets nothing beyond what the condition-branch base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock5() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_PreFriendTargetConfirmation_FriendBlock5
    /// for this description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock5; }
    }
}
