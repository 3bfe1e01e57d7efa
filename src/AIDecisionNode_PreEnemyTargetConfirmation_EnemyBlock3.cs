/// <summary>
/// Fixes IDENTIFIER to AIDECISION_PreEnemyTargetConfirmation_EnemyBlock3; the constructor only
/// calls base(), and all logic is inherited.
/// </summary>
public class AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock3 : AIDecisionNode_PreEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock3; }
    }

	public AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock3() : base(){ }
}
