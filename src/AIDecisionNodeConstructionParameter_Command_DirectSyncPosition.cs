/// <summary>
/// 直接同步位置指令 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Command_DirectSyncPosition : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Declares no links of its own; AIDecisionNodeCreater turns this identifier into a new
    /// AIDecisionNode_Command_DirectSyncPosition.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_DirectSyncPosition; }
    }
}
