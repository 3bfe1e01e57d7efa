/// <summary>
/// Serializable construction parameter for AIDECISION_PreFriendTargetConfirmation_FriendBlock3; it
/// reuses the skill-exec condition-branch base and overrides nothing except Self.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock3 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base {
    public AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock3() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock3; } }
}
