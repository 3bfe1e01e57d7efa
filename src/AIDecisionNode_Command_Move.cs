/// <summary>
/// 预设移动指令：思考树的叶子，把决策结果交给运行时上下文执行
/// </summary>
public class AIDecisionNode_Command_Move : AIDecisionNodeBaseInterface
{
    public override void DecisionNodeProcess()
    {
        // All three values come from the host as set upstream. The dodge, follow and return-back
        // nodes fill MovePosition and MoveDelta, but not MoveSpeed.
        Host.AICommand_Move(Host.MovePosition, Host.MoveSpeed, Host.MoveDelta);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_Move; }
    }
}
