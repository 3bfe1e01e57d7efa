/// <summary>
/// Serializable target filter construction parameter that only overrides Self, returning
/// AIDECISION_TargetFilter_EnemyBlock7.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock7 : AIDecisionNodeConstructionParameter_TargetFilter_Base {
    public AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock7; } }
}
