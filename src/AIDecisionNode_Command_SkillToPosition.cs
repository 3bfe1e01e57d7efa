/// <summary>
/// 执行技能（技能目标为位置）指令：思考树的叶子，把决策结果交给运行时上下文执行
/// </summary>
public class AIDecisionNode_Command_SkillToPosition : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// Sends the skill with Host.AITargetPosition instead of a target character, so only the
    /// position stored on the host matters here.
    /// </summary>
    public override void DecisionNodeProcess()
    {
        Host.AICommand_ExecSkillPosition(Host.AISkill, Host.AITargetPosition);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillToPosition; }
    }
}
