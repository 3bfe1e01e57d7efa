/*
 * Decides whether an enemy is close enough to the manual character to think at all.
 * DecisionNodeProcess starts from running the AI. It switches to standby only for a non-hero host,
 * when the global override is off, a manual character exists and it is farther away than
 * Host.Config.ManualField. DecisionNodeResultProcess then follows NextNode_ExecAI or
 * NextNode_DirectSTBY according to mExecAI.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 视野控制处理模块：敌人在手动角色的视野外时待机
/// </summary>
public class AIDecisionNode_ManualFieldProcess : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_ExecAI;
    public AIDecisionNodeBaseInterface NextNode_DirectSTBY;
    private bool mExecAI;

    public override void Reset()
    {
        NextNode_ExecAI = null;
        NextNode_DirectSTBY = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_ExecAI);
            _linkNodes.Add(NextNode_DirectSTBY);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        // Defaulting to true means every early return below keeps the AI running.
        mExecAI = true;
        if (Host.Master.Hero || AIDecisionManager.EnemyForceIgnoreManualFieldLogic)
        {
            return;
        }
        iCharacterControllerBaseInterface _manual = cCharacterManager.Instance.Manual;
        if (_manual == null)
        {
            return;
        }
        // The bound is inclusive. Example: with ManualField 20, a gap of 20 runs the AI and a gap
        // of 25 sends the host straight to standby.
        mExecAI = Vector3.Distance(_manual.RootPosition, Host.Master.RootPosition) <= Host.Config.ManualField;
    }

    public override void DecisionNodeResultProcess()
    {
        if (mExecAI)
        {
        if (NextNode_ExecAI != null)
            {
                Host.ExecAIDecisionNode(NextNode_ExecAI);
            }
        }
        else
        {
        // A null standby child ends the pass with no command issued.
        if (NextNode_DirectSTBY != null)
            {
                Host.ExecAIDecisionNode(NextNode_DirectSTBY);
            }
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_ManualFieldProcess node = _nodeDesc as AIDecisionNodeConstructionParameter_ManualFieldProcess;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_ExecAI, node.NextNode_ExecAI, node);
        ConstructionLinkNode(ref NextNode_DirectSTBY, node.NextNode_DirectSTBY, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess; }
    }
}
