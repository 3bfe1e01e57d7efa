/// <summary>
/// Sets only IDENTIFIER to AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock3; the
/// constructor just calls base(), so all other behaviour is inherited unchanged.
/// </summary>
public class AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock3 : AIDecisionNode_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock3; }
    }

	public AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock3() : base() { }
}
