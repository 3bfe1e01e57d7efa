/// <summary>
/// Only fixes IDENTIFIER to AIDECISION_TargetFilter_EnemyBlock2 and inherits every other behaviour
/// from AIDecisionNode_TargetFilter_Base.
/// </summary>
public class AIDecisionNode_TargetFilter_EnemyBlock2 : AIDecisionNode_TargetFilter_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_EnemyBlock2; }
    }

    public AIDecisionNode_TargetFilter_EnemyBlock2() { }
}
