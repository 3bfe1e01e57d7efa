/*
 * Routes the decision pass by the host's configured AI type. Only NPCAI_NORMAL continues into
 * NextNode_NormalNPCType; every other type ends this branch with no child run. The choice is
 * stored in mNext by DecisionNodeProcess and acted on by DecisionNodeResultProcess.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI类型切换：普通NPC类型进入常规流程
/// </summary>
public class AIDecisionNode_AIType_Switch : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_NormalNPCType;
    private AIDecisionNodeBaseInterface mNext;

    public override void Reset()
    {
        NextNode_NormalNPCType = null;
        base.Reset();
    }

    /// <summary>
    /// Builds the list only while _linkNodes is null, so it holds the link fields as they were at
    /// that first call.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_NormalNPCType);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        mNext = Host.Config.AI == AIAlgorithmDefine.AIType.NPCAI_NORMAL ? NextNode_NormalNPCType : null;
    }

    public override void DecisionNodeResultProcess()
    {
        if (mNext != null)
        {
            Host.ExecAIDecisionNode(mNext);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_AIType_Switch node = _nodeDesc as AIDecisionNodeConstructionParameter_AIType_Switch;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_NormalNPCType, node.NextNode_NormalNPCType, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIType_Switch; }
    }
}
