/// <summary>
/// Construction parameter for AIDECISION_PreEnemyTargetConfirmation_EnemyBlock7, built on the
/// skill-exec condition-branch base and differing from that base only in Self.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock7 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base {
    public AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock7; } }
}
