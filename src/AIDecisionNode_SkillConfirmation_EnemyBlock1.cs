/// <summary>
/// Skill-confirmation node for the first enemy block; it takes its skill-type filter from the host
/// config and supplies its own decision identifier, keeping all other behaviour of the enemy block
/// base.
/// </summary>
public class AIDecisionNode_SkillConfirmation_EnemyBlock1 : AIDecisionNode_SkillConfirmation_EnemySkillBlock_Base
{
    public AIDecisionNode_SkillConfirmation_EnemyBlock1() { }

    //对应技能
    public override SkillControllerContextConfigData.SkillType SkillType
    {
        get { return Host.Config.SkillTypeFilter_EnemyBlock1; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock1; }
    }
}
