/// <summary>
/// Skill-execution node for the fifth friendly block; it marks its skills as non-enemy and supplies
/// its decision identifier.
/// </summary>
public class AIDecisionNode_SkillExecModule_FriendBlock5 : AIDecisionNode_SkillExecModule_Base
{
    public AIDecisionNode_SkillExecModule_FriendBlock5() { }

    public override bool IsEnemySkill { get { return false; } }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock5; }
    }
}
