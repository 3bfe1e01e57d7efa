/// <summary>
/// AI流程执行起点：清理本次思考的运行期数据后进入决策树 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_Start : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// The single entry link into the rest of the decision tree.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode;

    /// <summary>
    /// Makes AIDecisionNodeCreater build AIDecisionNode_Start.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_START; }
    }
}
