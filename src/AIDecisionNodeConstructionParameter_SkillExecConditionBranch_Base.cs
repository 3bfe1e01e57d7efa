/// <summary>
/// 技能执行条件分支 构造器
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 条件成立
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecConditionIsTrue;
    /// <summary>
    /// 条件不成立
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecConditionIsFalse;
}
