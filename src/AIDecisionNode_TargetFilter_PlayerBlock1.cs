/// <summary>
/// Target-filter node for the first player block; it keeps the base filtering and adds its
/// identifier.
/// </summary>
public class AIDecisionNode_TargetFilter_PlayerBlock1 : AIDecisionNode_TargetFilter_Base
{
    public AIDecisionNode_TargetFilter_PlayerBlock1() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_PlayerBlock1; }
    }
}
