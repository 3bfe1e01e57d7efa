/// <summary>
/// Skill-confirmation node for the fifth friendly block; it derives straight from the common
/// confirmation base and supplies only its configured skill-type filter and identifier.
/// </summary>
public class AIDecisionNode_SkillConfirmation_FriendBlock5 : AIDecisionNode_SkillConfirmation_Base
{
    public AIDecisionNode_SkillConfirmation_FriendBlock5() { }

    public override SkillControllerContextConfigData.SkillType SkillType
    {
        get { return Host.Config.SkillTypeFilter_FriendBlock5; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_FriendBlock5; }
    }
}
