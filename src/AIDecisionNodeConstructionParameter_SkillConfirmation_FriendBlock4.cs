/// <summary>
/// Serializable skill confirmation construction parameter whose Self reports
/// AIDECISION_SkillConfirmation_FriendBlock4; all other members come from its base.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock4 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base {
    public AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock4() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock4; } }
}
