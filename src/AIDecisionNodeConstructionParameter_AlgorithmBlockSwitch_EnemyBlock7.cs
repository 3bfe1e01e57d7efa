/// <summary>
/// Serializable construction parameter whose Self property reports
/// AIDECISION_AlgorithmBlockSwitch_EnemyBlock7, adding no fields or behaviour beyond its base
/// class.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock7 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base {
    public AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock7; } }
}
