/// <summary>
/// 算法块开关 构造器
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 跳过算法块
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkipAlgorithmBlock;
    /// <summary>
    /// 执行算法块
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAlgorithmBlock;
}
