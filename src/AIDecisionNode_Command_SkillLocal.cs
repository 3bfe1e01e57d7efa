/// <summary>
/// 释放本地技能指令：思考树的叶子，把决策结果交给运行时上下文执行
/// </summary>
public class AIDecisionNode_Command_SkillLocal : AIDecisionNodeBaseInterface
{
    public override void DecisionNodeProcess()
    {
        // Only the chosen skill is passed. Unlike the character and position variants, no target
        // from the host goes with it.
        Host.AICommand_ExecSkillLocal(Host.AISkill);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_Command_SkillLocal; }
    }
}
