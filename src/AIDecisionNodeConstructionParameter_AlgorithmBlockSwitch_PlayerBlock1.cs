//玩家代码块1
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_PlayerBlock1 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    /// <summary>
    /// Sets nothing beyond what the base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_PlayerBlock1() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_AlgorithmBlockSwitch_PlayerBlock1 for this
    /// description; its links come from the base class.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_PlayerBlock1; }
    }
}
