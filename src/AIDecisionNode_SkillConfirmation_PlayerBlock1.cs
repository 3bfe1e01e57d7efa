public class AIDecisionNode_SkillConfirmation_PlayerBlock1 : AIDecisionNode_SkillConfirmation_Base
{
    public AIDecisionNode_SkillConfirmation_PlayerBlock1() { }

    /// <summary>
    /// The player block has no config entry and always confirms the normal skill.
    /// </summary>
    public override SkillControllerContextConfigData.SkillType SkillType
    {
        get { return SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_PlayerBlock1; }
    }
}
