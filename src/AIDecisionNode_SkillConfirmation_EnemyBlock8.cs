/// <summary>
/// Enemy skill-block confirmation node for EnemyBlock8; SkillType is the constant
/// SKILLTYPE_UNKOWNSKILL rather than a Config value, and IDENTIFIER returns
/// AIDECISION_SkillConfirmation_EnemyBlock8.
/// </summary>
[System.Serializable]
public class AIDecisionNode_SkillConfirmation_EnemyBlock8 : AIDecisionNode_SkillConfirmation_EnemySkillBlock_Base {
    public AIDecisionNode_SkillConfirmation_EnemyBlock8() {}
    public override SkillControllerContextConfigData.SkillType SkillType { get { return SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL; } }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock8; } }
}
