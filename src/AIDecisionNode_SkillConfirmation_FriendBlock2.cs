/// <summary>
/// Skill confirmation node for FriendBlock2 whose SkillType is read from
/// Host.Config.SkillTypeFilter_FriendBlock2 on every access, so it follows the current Config.
/// </summary>
[System.Serializable]
public class AIDecisionNode_SkillConfirmation_FriendBlock2 : AIDecisionNode_SkillConfirmation_Base {
    public override SkillControllerContextConfigData.SkillType SkillType { get { return Host.Config.SkillTypeFilter_FriendBlock2; } }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock2; } }
}
