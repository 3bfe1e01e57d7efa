/// <summary>
/// 角色类型切换 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_SwitchCharacterType : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// 空指令（角色不可行动）
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecEmpty;

    /// <summary>
    /// Adds the empty-command link to the branches it inherits from the condition-branch base;
    /// AIDecisionNodeCreater builds AIDecisionNode_SwitchCharacterType for this identifier.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SwitchCharacterType; }
    }
}
