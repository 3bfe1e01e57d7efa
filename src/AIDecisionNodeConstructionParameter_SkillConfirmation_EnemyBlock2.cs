//敌方代码块2 技能确认
public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock2 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
	public AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock2(){}

    /// <summary>
    /// Self returns AIDECISION_SkillConfirmation_EnemyBlock2, the same value
    /// AIDecisionNode_SkillConfirmation_EnemyBlock2 reports as IDENTIFIER; all other members are
    /// inherited unchanged.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock2;}
    }
}
