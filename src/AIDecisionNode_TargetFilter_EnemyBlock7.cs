/// <summary>
/// Target filter node whose only override is IDENTIFIER, reporting
/// AIDECISION_TargetFilter_EnemyBlock7 to callers.
/// </summary>
[System.Serializable]
public class AIDecisionNode_TargetFilter_EnemyBlock7 : AIDecisionNode_TargetFilter_Base {
    public AIDecisionNode_TargetFilter_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock7; } }
}
