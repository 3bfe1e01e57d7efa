//敌人代码块1 强制敌方目标
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock1 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base
{
    /// <summary>
    /// Sets nothing beyond what the enforcement base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock1() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build
    /// AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock1; this stage exists only for
    /// enemy blocks, numbered 1 to 8.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock1; }
    }
}
