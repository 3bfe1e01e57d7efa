/// <summary>
/// Concrete previous-enemy confirmation for enemy block 1; it adds only its identifier to the
/// inherited behaviour.
/// </summary>
public class AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock1 : AIDecisionNode_PreEnemyTargetConfirmation_Base
{
    public AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock1() { }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1; }
    }
}
