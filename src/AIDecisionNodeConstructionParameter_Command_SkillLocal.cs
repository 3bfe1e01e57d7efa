/// <summary>
/// 释放本地技能指令 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Command_SkillLocal : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Declares no links of its own; AIDecisionNodeCreater turns this identifier into a new
    /// AIDecisionNode_Command_SkillLocal.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillLocal; }
    }
}
