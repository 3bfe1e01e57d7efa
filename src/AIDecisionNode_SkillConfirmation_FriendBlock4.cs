/// <summary>
/// Skill confirmation node for FriendBlock4 whose SkillType is read from
/// Host.Config.SkillTypeFilter_FriendBlock4 on every access, so it follows the current Config.
/// </summary>
[System.Serializable]
public class AIDecisionNode_SkillConfirmation_FriendBlock4 : AIDecisionNode_SkillConfirmation_Base {
    public override SkillControllerContextConfigData.SkillType SkillType { get { return Host.Config.SkillTypeFilter_FriendBlock4; } }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock4; } }
}
