/// <summary>
/// 强制敌方目标确认 构造器
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// 跳过本块
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkipBlock;
}
