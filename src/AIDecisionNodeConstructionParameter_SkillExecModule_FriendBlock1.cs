/// <summary>
/// Serializable skill execution module construction parameter; its one override, Self, returns
/// AIDECISION_SkillExecModule_FriendBlock1.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1 : AIDecisionNodeConstructionParameter_SkillExecModule_Base {
    public AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock1; } }
}
