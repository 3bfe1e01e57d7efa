/// <summary>
/// Serializable skill confirmation construction parameter whose Self reports
/// AIDECISION_SkillConfirmation_EnemyBlock8; all other members come from its base.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock8 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base {
    public AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock8() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock8; } }
}
