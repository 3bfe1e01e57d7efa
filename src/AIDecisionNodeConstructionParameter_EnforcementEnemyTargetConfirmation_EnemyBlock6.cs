//敌方代码块6 强制敌方目标
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock6 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
	public AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock6(){}

    /// <summary>
    /// Self yields AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock6, matching the
    /// IDENTIFIER of the node class with the same suffix; the empty constructor adds nothing, so
    /// the rest comes from the base.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
		get{ return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock6;}
    }
}
