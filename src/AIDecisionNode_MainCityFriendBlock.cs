/*
 * Makes a host in the main city trail the manually controlled character. DecisionNodeProcess
 * compares the gap between them with a follow distance built from both radii plus FollowDistance.
 * When the host is too far, it stores the manual character's position and that distance on the
 * host. DecisionNodeResultProcess then runs NextNodeMove, or NextNodeSTBY otherwise, and mNeedMove
 * carries the decision between the two steps.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主城好友跟随需求块
/// </summary>
public class AIDecisionNode_MainCityFriendBlock : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNodeMove;
    public AIDecisionNodeBaseInterface NextNodeSTBY;
    /// <summary>
    /// 跟随距离
    /// </summary>
    public static readonly float FollowDistance = 1.5f;

    private bool mNeedMove;

    public override void Reset()
    {
        NextNodeMove = null;
        NextNodeSTBY = null;
        base.Reset();
    }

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
        // Follows the manual character: moves while farther than the follow distance, else waits.
        mNeedMove = false;
        iCharacterControllerBaseInterface _manual = cCharacterManager.Instance.Manual;
        // With no manual character, or when the host is that character, mNeedMove stays false and
        // the host waits.
        if (_manual == null || _manual == Host.Master)
        {
            return;
        }
        Vector3 _target = _manual.RootPosition;
        float _follow = _manual.CharacterRadius + Host.Master.CharacterRadius + FollowDistance;
        // Example: radii 0.5 and 0.5 give 0.5+0.5+1.5 = 2.5, so at a gap of 4 the host moves and
        // at exactly 2.5 it waits. The distance includes height.
        if (Vector3.Distance(Host.Master.RootPosition, _target) > _follow)
        {
            Host.MovePosition = _target;
            // MoveDelta gets this same follow distance rather than the default one.
            Host.MoveDelta = _follow;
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
        AIDecisionNodeConstructionParameter_MainCityFriendBlock node = _nodeDesc as AIDecisionNodeConstructionParameter_MainCityFriendBlock;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNodeMove, node.NextNodeMove, node);
        ConstructionLinkNode(ref NextNodeSTBY, node.NextNodeSTBY, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityFriendBlock; }
    }
}
