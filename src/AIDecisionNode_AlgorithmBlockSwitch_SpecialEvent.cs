/// <summary>
/// 特殊事件算法开关
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_SpecialEvent : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public override bool Skip
    {
        // Reads the host config each time it is asked, so a config change flips the branch on the
        // next result step.
        get { return Host.Config.Skip_SpecialEvent; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_SpecialEvent; }
    }
}
