/// <summary>
/// 预设空指令 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Command_Empty : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Declares no links of its own; AIDecisionNodeCreater turns this identifier into a new
    /// AIDecisionNode_Command_Empty.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_Empty; }
    }
}
