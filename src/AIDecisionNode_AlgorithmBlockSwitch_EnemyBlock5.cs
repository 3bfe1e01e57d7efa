/// <summary>
/// Skip follows Host.Config.Skip_EnemyBlock5 alone, without the m_bIsFriendMoveAttac check that
/// blocks 2 to 4 make; IDENTIFIER returns the EnemyBlock5 value.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock5 : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public override bool Skip
    {
        get { return Host.Config.Skip_EnemyBlock5; }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock5; }
    }

    public AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock5() { }
}
