/*
 * Shared two-way gate for algorithm blocks. Each subclass supplies Skip, and the result step runs
 * NextNode_SkipAlgorithmBlock when Skip is true and NextNode_ExecAlgorithmBlock otherwise. The
 * class overrides no DecisionNodeProcess, so Skip is read at result time rather than cached. Both
 * targets are wired from the descriptor in SelfConstruction and added to the inherited link list.
 */
using System.Collections.Generic;

/// <summary>
/// 算法块开关_基础型：跳过本块或执行本块
/// </summary>
public abstract class AIDecisionNode_AlgorithmBlockSwitch_Base : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// 跳过算法块
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkipAlgorithmBlock;
    /// <summary>
    /// 执行算法块
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_ExecAlgorithmBlock;

    /// <summary>
    /// True when this block is switched off for the host.
    /// </summary>
    public abstract bool Skip { get; }

    public override void Reset()
    {
        NextNode_SkipAlgorithmBlock = null;
        NextNode_ExecAlgorithmBlock = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        // Relies on the inherited Links to leave _linkNodes created. The Contains checks stop
        // repeated calls from adding either target twice.
        base.Links();
        if (!_linkNodes.Contains(NextNode_SkipAlgorithmBlock))
        {
            _linkNodes.Add(NextNode_SkipAlgorithmBlock);
        }
        if (!_linkNodes.Contains(NextNode_ExecAlgorithmBlock))
        {
            _linkNodes.Add(NextNode_ExecAlgorithmBlock);
        }
        return _linkNodes;
    }

    public override void DecisionNodeResultProcess()
    {
        // A null target on the chosen side ends the branch; the other side is not tried as a
        // fallback.
        AIDecisionNodeBaseInterface _next = Skip ? NextNode_SkipAlgorithmBlock : NextNode_ExecAlgorithmBlock;
        if (_next != null)
        {
            Host.ExecAIDecisionNode(_next);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base node = _nodeDesc as AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_SkipAlgorithmBlock, node.NextNode_SkipAlgorithmBlock, node);
        ConstructionLinkNode(ref NextNode_ExecAlgorithmBlock, node.NextNode_ExecAlgorithmBlock, node);
    }
}
