/// <summary>
/// Concrete previous-friend confirmation for friend block 5; only the identifier differs from the
/// base class.
/// </summary>
public class AIDecisionNode_PreFriendTargetConfirmation_FriendBlock5 : AIDecisionNode_PreFriendTargetConfirmation_Base
{
    public AIDecisionNode_PreFriendTargetConfirmation_FriendBlock5() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_FriendBlock5; }
    }
}
