/// <summary>
/// 特殊事件算法开关 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_SpecialEvent : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    /// <summary>
    /// AIDecisionNodeCreater.CreateNode builds an AIDecisionNode_AlgorithmBlockSwitch_SpecialEvent
    /// for this identifier; the links are inherited from the base class.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_SpecialEvent; }
    }
}
