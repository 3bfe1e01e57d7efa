/// <summary>
/// 角色跑回主角身边逻辑：友方离手动角色太远时跑回（过远时直接同步位置） 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_ReturnBackProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Followed to continue the usual steps when the friend is close enough.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ContinueFollowStep;
    /// <summary>
    /// Followed to run back by moving.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ReturnBackByMove;
    /// <summary>
    /// Followed to run back by snapping position, for the too-far case.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ReturnBackByDirectSyncPosition;
    /// <summary>
    /// The STBY branch.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_STBY;
    /// <summary>
    /// Followed to fire a local skill directly.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecSkillLocal;

    /// <summary>
    /// Builds AIDecisionNode_ReturnBackProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ReturnBackProcess; }
    }
}
