public class AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock1 : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock1() { }

    /// <summary>
    /// Like the other enemy blocks: skipped while allies do not move to attack, otherwise the
    /// config flag decides.
    /// </summary>
    public override bool Skip
    {
        get
        {
            if (!Host.m_bIsFriendMoveAttac)
                return true;
            return Host.Config.Skip_EnemyBlock1;
        }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock1; }
    }
}
