/// <summary>
/// Serializable pre-confirmation node for friend targets whose only override, IDENTIFIER, returns
/// AIDECISION_PreFriendTargetConfirmation_FriendBlock3.
/// </summary>
[System.Serializable]
public class AIDecisionNode_PreFriendTargetConfirmation_FriendBlock3 : AIDecisionNode_PreFriendTargetConfirmation_Base {
    public AIDecisionNode_PreFriendTargetConfirmation_FriendBlock3() { }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock3; } }
}
