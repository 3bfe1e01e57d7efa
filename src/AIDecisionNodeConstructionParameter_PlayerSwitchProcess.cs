/// <summary>
/// 玩家NPC是否跟随：手动角色走玩家AI系统，其余走好友AI系统 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_PlayerSwitchProcess : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{

    /// <summary>
    /// Declares no links here, so its branches come from the condition-branch base; the factory
    /// builds AIDecisionNode_PlayerSwitchProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_PlayerSwitchProcess; }
    }
}
