//玩家代码块1 技能执行
public class AIDecisionNodeConstructionParameter_SkillExecModule_PlayerBlock1 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    /// <summary>
    /// Sets nothing beyond what the execution base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_SkillExecModule_PlayerBlock1() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_SkillExecModule_PlayerBlock1 for this
    /// description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_PlayerBlock1; }
    }
}
