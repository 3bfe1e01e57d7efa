/// <summary>
/// AI决策节点构造参数基类：描述一个节点及其后继节点
/// </summary>
public abstract class AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 全局共享节点：同一棵思考树中只构造一个实例
    /// </summary>
    public bool GlobalShareNode = false;

    /// <summary>
    /// 所描述节点的标识
    /// </summary>
    public abstract AIDecisionNodeDefine.AIDecision Self { get; }
}
