//玩家代码块1 技能确认
public class AIDecisionNodeConstructionParameter_SkillConfirmation_PlayerBlock1 : AIDecisionNodeConstructionParameter_SkillConfirmation_Base
{
    /// <summary>
    /// Sets nothing beyond what the confirmation base class sets.
    /// </summary>
    public AIDecisionNodeConstructionParameter_SkillConfirmation_PlayerBlock1() {}

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_SkillConfirmation_PlayerBlock1 for this
    /// description.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_PlayerBlock1; }
    }
}
