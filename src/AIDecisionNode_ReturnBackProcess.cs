/*
 * Keeps a friendly, AI-driven character near the manual character. DecisionNodeProcess measures
 * the gap between them and picks one of three children. Above DirectSyncDistance it chooses an
 * instant position sync; above ReturnBackDistance it chooses a move to a point beside the manual
 * character; otherwise it chooses NextNode_ContinueFollowStep. The chosen child and the target
 * point are left in mNext and Host.MovePosition for DecisionNodeResultProcess and the command node
 * that reads them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色跑回主角身边逻辑：友方离手动角色太远时跑回（过远时直接同步位置）
/// </summary>
public class AIDecisionNode_ReturnBackProcess : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_ContinueFollowStep;
    public AIDecisionNodeBaseInterface NextNode_ReturnBackByMove;
    public AIDecisionNodeBaseInterface NextNode_ReturnBackByDirectSyncPosition;
    public AIDecisionNodeBaseInterface NextNode_STBY;
    public AIDecisionNodeBaseInterface NextNode_DirectExecSkillLocal;
    /// <summary>
    /// 超过此距离跑回主角身边
    /// </summary>
    public static readonly float ReturnBackDistance = 15f;
    /// <summary>
    /// 超过此距离直接同步到主角身边
    /// </summary>
    public static readonly float DirectSyncDistance = 40f;

    private AIDecisionNodeBaseInterface mNext;

    public override void Reset()
    {
        NextNode_ContinueFollowStep = null;
        NextNode_ReturnBackByMove = null;
        NextNode_ReturnBackByDirectSyncPosition = null;
        NextNode_STBY = null;
        NextNode_DirectExecSkillLocal = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_ContinueFollowStep);
            _linkNodes.Add(NextNode_ReturnBackByMove);
            _linkNodes.Add(NextNode_ReturnBackByDirectSyncPosition);
            _linkNodes.Add(NextNode_STBY);
            _linkNodes.Add(NextNode_DirectExecSkillLocal);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        // Continuing to follow is the default, so non-friends, a manually controlled host and a
        // missing or dead manual character all fall through to it.
        mNext = NextNode_ContinueFollowStep;
        if (!Host.Master.Friend || Host.HostManual)
        {
            return;
        }
        iCharacterControllerBaseInterface _manual = cCharacterManager.Instance.Manual;
        if (_manual == null || _manual.IsDead)
        {
            return;
        }
        float _distance = Vector3.Distance(_manual.RootPosition, Host.Master.RootPosition);
        // The larger threshold is tested first; in the reverse order, every gap over 15 would take
        // the move branch. Example: a gap of 50 syncs, 20 moves and 10 continues, while exactly 40
        // still moves.
        if (_distance > DirectSyncDistance)
        {
            // Only the position is set here, since the direct-sync command reads MovePosition
            // alone; MoveDelta keeps whatever value it already had.
            Host.MovePosition = _manual.RootPosition;
            mNext = NextNode_ReturnBackByDirectSyncPosition;
        }
        else if (_distance > ReturnBackDistance)
        {
            // Unlike the sync branch, the target comes from GetValidPosition with the two radii
            // summed and the host passed in, not from the manual character's raw position.
            Host.MovePosition = _manual.GetValidPosition(_manual.CharacterRadius + Host.Master.CharacterRadius, Host.Master);
            Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
            mNext = NextNode_ReturnBackByMove;
        }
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
        AIDecisionNodeConstructionParameter_ReturnBackProcess node = _nodeDesc as AIDecisionNodeConstructionParameter_ReturnBackProcess;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_ContinueFollowStep, node.NextNode_ContinueFollowStep, node);
        ConstructionLinkNode(ref NextNode_ReturnBackByMove, node.NextNode_ReturnBackByMove, node);
        ConstructionLinkNode(ref NextNode_ReturnBackByDirectSyncPosition, node.NextNode_ReturnBackByDirectSyncPosition, node);
        ConstructionLinkNode(ref NextNode_STBY, node.NextNode_STBY, node);
        ConstructionLinkNode(ref NextNode_DirectExecSkillLocal, node.NextNode_DirectExecSkillLocal, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ReturnBackProcess; }
    }
}
