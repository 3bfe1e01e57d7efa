//敌方代码块2 预技能执行条件判断
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock2 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
	public AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock2(){}

    /// <summary>
    /// Self returns AIDECISION_PreEnemyTargetConfirmation_EnemyBlock2, the value the matching node
    /// reports as IDENTIFIER, while all other members come from
    /// AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock2;}
    }
}
