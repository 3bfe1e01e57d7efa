//敌方代码块3 预技能执行条件判断
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock3 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
	public AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock3(){}

    /// <summary>
    /// Self returns AIDECISION_PreEnemyTargetConfirmation_EnemyBlock3, the value the matching node
    /// reports as IDENTIFIER, while all other members come from
    /// AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock3;}
    }
}
