public class AIDecisionNode_AlgorithmBlockSwitch_PlayerBlock1 : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public AIDecisionNode_AlgorithmBlockSwitch_PlayerBlock1() { }

    /// <summary>
    /// The player block runs only for the character under manual control.
    /// </summary>
    public override bool Skip
    {
        get { return !Host.HostManual; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_PlayerBlock1; }
    }
}
