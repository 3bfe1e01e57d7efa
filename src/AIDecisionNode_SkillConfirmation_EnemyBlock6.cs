/// <summary>
/// Unlike blocks 2 to 5, SkillType does not read Host.Config; it is fixed to SKILLTYPE_UNKOWNSKILL,
/// while IDENTIFIER reports the EnemyBlock6 value and everything else comes from the base.
/// </summary>
public class AIDecisionNode_SkillConfirmation_EnemyBlock6 : AIDecisionNode_SkillConfirmation_EnemySkillBlock_Base 
{
    //对应技能
    public override SkillControllerContextConfigData.SkillType SkillType
    {
        get { return SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock6; }
    }

	public AIDecisionNode_SkillConfirmation_EnemyBlock6() : base() { }

}
