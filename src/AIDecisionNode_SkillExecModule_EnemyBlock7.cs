/// <summary>
/// Enemy skill execution module node whose only override is IDENTIFIER, returning
/// AIDECISION_SkillExecModule_EnemyBlock7.
/// </summary>
[System.Serializable]
public class AIDecisionNode_SkillExecModule_EnemyBlock7 : AIDecisionNode_SkillExecModule_EnemyBase {
    public AIDecisionNode_SkillExecModule_EnemyBlock7() {}
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock7; } }
}
