/// <summary>
/// Serializable pre-confirmation node for enemy targets whose only override, IDENTIFIER, returns
/// AIDECISION_PreEnemyTargetConfirmation_EnemyBlock7.
/// </summary>
[System.Serializable]
public class AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock7 : AIDecisionNode_PreEnemyTargetConfirmation_Base {
    public AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock7; } }
}
