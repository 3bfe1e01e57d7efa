/*
 * Moves a remote-controlled player in the main city toward the position synced for it.
 * DecisionNodeProcess compares the character's SyncPosition with its current RootPosition. Beyond
 * MOVEACTION_MINDELTA_DISTANCE, it stores the synced point and the default move delta on the host.
 * DecisionNodeResultProcess runs NextNodeMove in that case and NextNodeSTBY otherwise, using
 * mNeedMove set earlier in the same pass.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主城系统远程控制玩家跟随逻辑：同步来的位置离当前位置较远时移动过去
/// </summary>
public class AIDecisionNode_MainCityRemoteSlavePlayerBlock : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNodeMove;
    public AIDecisionNodeBaseInterface NextNodeSTBY;
    private bool mNeedMove;

    public override void Reset()
    {
        NextNodeMove = null;
        NextNodeSTBY = null;
        base.Reset();
    }

    /// <summary>
    /// Built only while _linkNodes is null, with move listed before standby.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNodeMove);
            _linkNodes.Add(NextNodeSTBY);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        // Cleared each pass so that standby is the default when the gap is small.
        mNeedMove = false;
        Vector3 _target = Host.Master.SyncPosition;
        // Strictly greater: a gap exactly equal to the minimum counts as arrived and leads to
        // standby.
        if (Vector3.Distance(Host.Master.RootPosition, _target) > AIDecisionRuntimeContext.MOVEACTION_MINDELTA_DISTANCE)
        {
            Host.MovePosition = _target;
            Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
            mNeedMove = true;
        }
    }

    public override void DecisionNodeResultProcess()
    {
        if (mNeedMove)
        {
        if (NextNodeMove != null)
            {
                Host.ExecAIDecisionNode(NextNodeMove);
            }
        }
        else
        {
        if (NextNodeSTBY != null)
            {
                Host.ExecAIDecisionNode(NextNodeSTBY);
            }
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock node = _nodeDesc as AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNodeMove, node.NextNodeMove, node);
        ConstructionLinkNode(ref NextNodeSTBY, node.NextNodeSTBY, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityRemoteSlavePlayerBlock; }
    }
}
