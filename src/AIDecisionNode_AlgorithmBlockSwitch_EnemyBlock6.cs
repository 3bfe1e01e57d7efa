/// <summary>
/// Skip is the constant true, ignoring Host and its config, and IDENTIFIER reports
/// AIDECISION_AlgorithmBlockSwitch_EnemyBlock6.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock6 : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public override bool Skip
    {
        get { return true; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock6; }
    }
}
