//友方代码块5 技能执行
public class AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5 : AIDecisionNodeConstructionParameter_SkillExecModule_Base
{
    /// <summary>
    /// Sets nothing beyond what the execution base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_SkillExecModule_FriendBlock5 for this
    /// description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillExecModule_FriendBlock5; }
    }
}
