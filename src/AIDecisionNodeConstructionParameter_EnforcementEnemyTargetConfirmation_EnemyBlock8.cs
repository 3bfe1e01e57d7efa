/// <summary>
/// Serializable construction parameter for the enforcement enemy-target confirmation node; Self
/// returns AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock8 and it declares no state of
/// its own beyond the base.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock8 : AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base {
    public AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock8() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock8; } }
}
