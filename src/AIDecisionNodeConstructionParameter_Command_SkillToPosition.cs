/// <summary>
/// 执行技能（技能目标为位置）指令 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Command_SkillToPosition : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Declares no links of its own; AIDecisionNodeCreater turns this identifier into a new
    /// AIDecisionNode_Command_SkillToPosition.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillToPosition; }
    }
}
