/// <summary>
/// 预设移动指令 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Command_Move : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Declares no links of its own; AIDecisionNodeCreater turns this identifier into a new
    /// AIDecisionNode_Command_Move.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_Move; }
    }
}
