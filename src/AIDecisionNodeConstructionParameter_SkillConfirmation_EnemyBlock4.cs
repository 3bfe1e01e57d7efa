//敌方代码块4 技能确认
public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock4 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
	public AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock4(){}

    /// <summary>
    /// Self returns AIDECISION_SkillConfirmation_EnemyBlock4, the same value
    /// AIDecisionNode_SkillConfirmation_EnemyBlock4 reports as IDENTIFIER; all other members are
    /// inherited unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock4;}
    }
}
