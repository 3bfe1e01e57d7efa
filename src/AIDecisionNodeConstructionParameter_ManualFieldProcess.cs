/// <summary>
/// 视野控制处理模块：敌人在手动角色的视野外时待机 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_ManualFieldProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Followed to run the normal AI steps.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAI;
    /// <summary>
    /// Followed to go straight to STBY when the enemy is out of the manual character's view.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectSTBY;

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_ManualFieldProcess.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess; }
    }
}
