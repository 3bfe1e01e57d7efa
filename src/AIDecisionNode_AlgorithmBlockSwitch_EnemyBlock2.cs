/// <summary>
/// Skip is true whenever Host.m_bIsFriendMoveAttac is false; only when that flag is true does the
/// result come from Host.Config.Skip_EnemyBlock2. IDENTIFIER is fixed to the EnemyBlock2 value.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock2 : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock2() { }

    public override bool Skip
    {
        get 
        {
            if (!Host.m_bIsFriendMoveAttac)
                return true;
            return Host.Config.Skip_EnemyBlock2; 
        }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock2; }
    }
}
