/// <summary>
/// Skill execution module node for FriendBlock1, built on the general base rather than the enemy
/// one, with IsEnemySkill fixed at false.
/// </summary>
[System.Serializable]
public class AIDecisionNode_SkillExecModule_FriendBlock1 : AIDecisionNode_SkillExecModule_Base {
    public AIDecisionNode_SkillExecModule_FriendBlock1() { }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock1; } }
    public override bool IsEnemySkill { get { return false; } }
}
