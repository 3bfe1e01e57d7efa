/// <summary>
/// Skip is true whenever Host.m_bIsFriendMoveAttac is false; only when that flag is true does the
/// result come from Host.Config.Skip_EnemyBlock3. IDENTIFIER is fixed to the EnemyBlock3 value.
/// </summary>
public class AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock3 : AIDecisionNode_AlgorithmBlockSwitch_Base
{
    public AIDecisionNode_AlgorithmBlockSwitch_EnemyBlock3() { }

    public override bool Skip
    {
        get 
        {
            if (!Host.m_bIsFriendMoveAttac)
                return true;
            return Host.Config.Skip_EnemyBlock3; 
        }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_EnemyBlock3; }
    }
}
