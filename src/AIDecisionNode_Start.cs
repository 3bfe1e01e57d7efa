/*
 * Entry node of the AI decision chain. Each pass begins with DecisionNodeProcess resetting the
 * host's per-think runtime data. DecisionNodeResultProcess then hands control to the single next
 * node that SelfConstruction linked from a matching parameter.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI流程执行起点：清理本次思考的运行期数据后进入决策树
/// </summary>
public class AIDecisionNode_Start : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode;

    public override void Reset()
    {
        NextNode = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            // Built on the first call and reused afterwards; the single entry is null when no next
            // node was linked.
            _linkNodes.Add(NextNode);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        Host.ResetRuntimeData();
    }

    public override void DecisionNodeResultProcess()
    {
        // With no next node, the pass ends here after the reset.
        if (NextNode != null)
        {
            Host.ExecAIDecisionNode(NextNode);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_Start node = _nodeDesc as AIDecisionNodeConstructionParameter_Start;
        // A parameter of another type leaves NextNode as it was.
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode, node.NextNode, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_START; }
    }
}
