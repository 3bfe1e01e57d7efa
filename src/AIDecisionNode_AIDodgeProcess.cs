/*
 * Makes a character that was just hit step away from whoever hit it. DecisionNodeProcess looks up
 * the attacker by the host's hit ID, keeps only the horizontal part of the away direction, and
 * stores a dodge point AIDisposition_DodgeRang units out in Host.MovePosition.
 * DecisionNodeResultProcess then runs the move branch only if a point was stored. Both steps share
 * mNeedMove, so the result step must follow the process step of the same pass.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI躲闪处理单元：受击后向攻击者的反方向移动
/// </summary>
public class AIDecisionNode_AIDodgeProcess : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_MoveAction;
    private bool mNeedMove;

    public override void Reset()
    {
        NextNode_MoveAction = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_MoveAction);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        // Cleared first so that a dodge from an earlier pass is never replayed when this pass
        // returns early.
        mNeedMove = false;
        if (!Host.ValidHostHitedEvent || Host.Config.AIDisposition_DodgeRang <= 0f)
        {
            return;
        }
        iCharacterControllerBaseInterface _attacker = cCharacterManager.Instance.GetCharacterInAllGroup(Host.HitHostID);
        if (_attacker == null)
        {
            return;
        }
        Vector3 _away = Host.Master.RootPosition - _attacker.RootPosition;
        _away.y = 0f;
        // Below 0.01 units apart there is no usable direction to normalize, so no dodge is made.
        if (_away.sqrMagnitude < 0.0001f)
        {
            return;
        }
        // Example: host at (0,0,0), attacker at (3,5,4) and range 2 give away (-3,0,-4), direction
        // (-0.6,0,-0.8) and dodge point (-1.2,0,-1.6).
        Host.MovePosition = Host.Master.RootPosition + _away.normalized * Host.Config.AIDisposition_DodgeRang;
        Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
        mNeedMove = true;
    }

    public override void DecisionNodeResultProcess()
    {
        if (mNeedMove)
        {
        if (NextNode_MoveAction != null)
            {
                Host.ExecAIDecisionNode(NextNode_MoveAction);
            }
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_AIDodgeProcess node = _nodeDesc as AIDecisionNodeConstructionParameter_AIDodgeProcess;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_MoveAction, node.NextNode_MoveAction, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDodgeProcess; }
    }
}
