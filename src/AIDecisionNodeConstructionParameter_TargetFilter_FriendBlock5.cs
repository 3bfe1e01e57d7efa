//友方代码块5 逻辑过滤器
public class AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock5 : AIDecisionNodeConstructionParameter_TargetFilter_Base
{
    /// <summary>
    /// Sets nothing beyond what the filter base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock5() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_TargetFilter_FriendBlock5 for this
    /// description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_TargetFilter_FriendBlock5; }
    }
}
