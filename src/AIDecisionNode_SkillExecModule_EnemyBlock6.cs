/// <summary>
/// Sets only IDENTIFIER to AIDECISION_SkillExecModule_EnemyBlock6; all behaviour comes from
/// AIDecisionNode_SkillExecModule_EnemyBase.
/// </summary>
public class AIDecisionNode_SkillExecModule_EnemyBlock6 : AIDecisionNode_SkillExecModule_EnemyBase 
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock6; } }
}
