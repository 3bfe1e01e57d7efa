/// <summary>
/// Serializable enforcement enemy-target confirmation node that tags itself through IDENTIFIER as
/// AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock7; everything else is inherited.
/// </summary>
[System.Serializable]
public class AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock7 : AIDecisionNode_EnforcementEnemyTargetConfirmation_Base {
    public AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock7; } }
}
