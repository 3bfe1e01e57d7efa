/*
 * Algorithm-block switch for the AI disposition stage; its behaviour comes from the switch base,
 * and this type only fixes its identifier and Skip.
 */
using System.Xml.Serialization;

/// <summary>
/// AIDisp中的算法开关
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_AIDispostion : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    /// <summary>
    /// Constant false for this switch type.
    /// </summary>
    public override bool Skip
    {
        get { return false; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition; }
    }
}

/// <summary>
/// AIDisp中的算法开关
/// </summary>
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_AIDispostion : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base
{
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_AIDisposition; }
    }
}
