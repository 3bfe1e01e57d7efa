/// <summary>
/// Skill-execution node for the first enemy block; it inherits enemy-side execution and adds only
/// its decision identifier.
/// </summary>
public class AIDecisionNode_SkillExecModule_EnemyBlock1 : AIDecisionNode_SkillExecModule_EnemyBase
{
    public AIDecisionNode_SkillExecModule_EnemyBlock1() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_EnemyBlock1; }
    }
}
