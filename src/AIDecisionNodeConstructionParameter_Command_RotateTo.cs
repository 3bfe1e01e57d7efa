/// <summary>
/// 预设转身指令 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Command_RotateTo : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Declares no links of its own; AIDecisionNodeCreater turns this identifier into a new
    /// AIDecisionNode_Command_RotateTo.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_RotateTo; }
    }
}
