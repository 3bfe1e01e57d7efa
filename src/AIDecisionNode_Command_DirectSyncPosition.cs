/// <summary>
/// 直接同步位置指令：思考树的叶子，把决策结果交给运行时上下文执行
/// </summary>
public class AIDecisionNode_Command_DirectSyncPosition : AIDecisionNodeBaseInterface
{
    public override void DecisionNodeProcess()
    {
        // Uses whatever MovePosition earlier nodes left on the host, such as the manual
        // character's position stored by the return-back node.
        Host.AICommand_DirectSyncPosition(Host.MovePosition);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_DirectSyncPosition; }
    }
}
