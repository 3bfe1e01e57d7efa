/// <summary>
/// Switch node for FriendBlock1: Skip is true whenever Host.m_bIsFriendMoveAttac is false, and
/// otherwise equals Host.Config.Skip_FriendBlock1, both read afresh on each access.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_FriendBlock1 : AIDecisionNode_AlgorithmBlockSwitch_Base {
    public AIDecisionNode_AlgorithmBlockSwitch_FriendBlock1() { }
    public override bool Skip { get {
        if (!Host.m_bIsFriendMoveAttac)
            return true;
        return Host.Config.Skip_FriendBlock1;
    } }
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock1; } }
}
