/// <summary>
/// Target-filter node for the fifth friendly block; it keeps the base filtering and adds its
/// identifier.
/// </summary>
public class AIDecisionNode_TargetFilter_FriendBlock5 : AIDecisionNode_TargetFilter_Base
{
    public AIDecisionNode_TargetFilter_FriendBlock5() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock5; }
    }
}
