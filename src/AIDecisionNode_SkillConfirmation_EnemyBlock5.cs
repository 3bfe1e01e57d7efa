/// <summary>
/// SkillType reads Host.Config.SkillTypeFilter_EnemyBlock5 on every access, so the node reflects
/// whatever that config holds when called; IDENTIFIER is fixed and the rest inherited.
/// </summary>
public class AIDecisionNode_SkillConfirmation_EnemyBlock5 : AIDecisionNode_SkillConfirmation_EnemySkillBlock_Base
{
    //对应技能
    public override SkillControllerContextConfigData.SkillType SkillType
    {
        get { return Host.Config.SkillTypeFilter_EnemyBlock5; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock5; }
    }

	public AIDecisionNode_SkillConfirmation_EnemyBlock5() : base() { }

}
