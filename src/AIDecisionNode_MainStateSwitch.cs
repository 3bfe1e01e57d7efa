/*
 * Picks the branch for the current game mode from static flags on cGameChiefDispatcher: the
 * JiangHu lobby, the main city or a challenge. DecisionNodeProcess stores the matching child in
 * mNext and DecisionNodeResultProcess executes it, so the two must run in that order within a
 * pass. In any other mode mNext stays null and nothing further runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 判断战场类型：主城、挑战副本或江湖大厅
/// </summary>
public class AIDecisionNode_MainStateSwitch : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNodeCity;
    public AIDecisionNodeBaseInterface NextNodeChallenge;
    public AIDecisionNodeBaseInterface NextNodeJiangHuLobby;
    private AIDecisionNodeBaseInterface mNext;

    public override void Reset()
    {
        NextNodeCity = null;
        NextNodeChallenge = null;
        NextNodeJiangHuLobby = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNodeCity);
            _linkNodes.Add(NextNodeChallenge);
            _linkNodes.Add(NextNodeJiangHuLobby);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        // Cleared first so that a branch chosen in an earlier mode is not reused.
        mNext = null;
        // The checks run in a fixed order: if several flags were true at once, the lobby wins over
        // the main city and the main city over a challenge.
        if (cGameChiefDispatcher.IsJiangHuLobbyMode)
        {
            mNext = NextNodeJiangHuLobby;
        }
        else if (cGameChiefDispatcher.IsMainCityMode)
        {
            mNext = NextNodeCity;
        }
        else if (cGameChiefDispatcher.IsChallengeMode)
        {
            mNext = NextNodeChallenge;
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
        AIDecisionNodeConstructionParameter_MainStateSwitch node = _nodeDesc as AIDecisionNodeConstructionParameter_MainStateSwitch;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNodeCity, node.NextNodeCity, node);
        ConstructionLinkNode(ref NextNodeChallenge, node.NextNodeChallenge, node);
        ConstructionLinkNode(ref NextNodeJiangHuLobby, node.NextNodeJiangHuLobby, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch; }
    }
}
