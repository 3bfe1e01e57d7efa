//敌人代码块1 预选敌方目标
public class AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock1 : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// Sets nothing beyond what the condition-branch base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock1() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_PreEnemyTargetConfirmation_EnemyBlock1 for
    /// this description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PreEnemyTargetConfirmation_EnemyBlock1; }
    }
}
