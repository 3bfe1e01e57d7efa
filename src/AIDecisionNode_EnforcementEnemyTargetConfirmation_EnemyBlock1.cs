/// <summary>
/// Concrete forced-enemy confirmation for enemy block 1. All behaviour comes from the base class;
/// this type only supplies its identifier.
/// </summary>
public class AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock1 : AIDecisionNode_EnforcementEnemyTargetConfirmation_Base
{
    public AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock1() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock1; }
    }
}
