/// <summary>
/// Concrete previous-friend confirmation for player block 1; only the identifier differs from the
/// base class.
/// </summary>
public class AIDecisionNode_PreFriendTargetConfirmation_PlayerBlock1 : AIDecisionNode_PreFriendTargetConfirmation_Base
{
    public AIDecisionNode_PreFriendTargetConfirmation_PlayerBlock1() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreFriendTargetConfirmation_PlayerBlock1; }
    }
}
