/// <summary>
/// 技能确认 构造器
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_SkillConfirmation_Base : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 跳过本块
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkipBlock;
    /// <summary>
    /// 直接对自己释放技能
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecSelfSkill;
    /// <summary>
    /// 直接释放本地技能
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecLocalSkill;
    /// <summary>
    /// 执行躲闪
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecDodge;
    /// <summary>
    /// 执行技能目标过滤
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecSkillTargetFilter;
}
