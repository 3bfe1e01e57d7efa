/// <summary>
/// Serializable target filter node whose only override is IDENTIFIER, reporting
/// AIDECISION_TargetFilter_FriendBlock4 to callers.
/// </summary>
[System.Serializable]
public class AIDecisionNode_TargetFilter_FriendBlock4 : AIDecisionNode_TargetFilter_Base {
    public AIDecisionNode_TargetFilter_FriendBlock4() { }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock4; } }
}
