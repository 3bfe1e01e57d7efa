/// <summary>
/// Skill execution module node for FriendBlock4, built on the general base rather than the enemy
/// one, with IsEnemySkill fixed at false.
/// </summary>
[System.Serializable]
public class AIDecisionNode_SkillExecModule_FriendBlock4 : AIDecisionNode_SkillExecModule_Base {
    public AIDecisionNode_SkillExecModule_FriendBlock4() { }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock4; } }
    public override bool IsEnemySkill { get { return false; } }
}
