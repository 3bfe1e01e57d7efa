/// <summary>
/// Sets only IDENTIFIER to AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock2; the
/// constructor just calls base(), so all other behaviour is inherited.
/// </summary>
public class AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock2 : AIDecisionNode_EnforcementEnemyTargetConfirmation_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_EnforcementEnemyTargetConfirmation_EnemyBlock2; }
    }

	public AIDecisionNode_EnforcementEnemyTargetConfirmation_EnemyBlock2() : base(){ }
}
