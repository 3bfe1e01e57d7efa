/*
 * Moves an AI-controlled character toward a target before it acts, writing the destination to the
 * shared Host context and routing to the single move link when a move is chosen.
 * DecisionNodeProcess decides and sets NeedMove, then DecisionNodeResultProcess reads that flag,
 * so the two must run in that order within a pass. A skill-valid mock character reported by
 * GameWorld takes precedence over the nearest enemy. Formation states can stop the chase when no
 * valid mock exists. All distances are measured on the ground plane, using x and z only.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// AI处置型 处理节点
/// </summary>
public class AIDecisionNode_AIDispositionProcess : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// 位移处理
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_MoveAction;

    /// <summary>
    /// Decision from the latest DecisionNodeProcess. It is cleared at the start of the pass, so
    /// every early return leaves it false unless a destination was written.
    /// </summary>
    private bool NeedMove;

    public static readonly float BlockRetryAngleDelta = 75f;//偏移角度（捕获阻挡时，按角度左右偏移）

    public override void Reset()
    {
        // Clears the link and drops the cached list, so Links rebuilds it from whatever the next
        // construction assigns.
        NextNode_MoveAction = null;

        if (_linkNodes != null)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }

        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        // The list is built once from the field's value at the first call; a later change to
        // NextNode_MoveAction is not reflected until Reset clears the cache.
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add( NextNode_MoveAction);
        }

        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        // --------------如果被邻居技攻击者锁定想要打邻居技的攻击者。--------------

        NeedMove = false;
        // Host position projected onto the ground plane (x, z); both distance checks below reuse
        // it.
        Vector2 vec2 = Vector2.zero;
        vec2.x = Host.Master.RootPosition.x;
        vec2.y = Host.Master.RootPosition.z;

        ulong _mockID = GameWorld.Instance.GetMockID(Host.MasterID);

        // First branch: a skill-valid mock target gets priority. Unlike the check further down,
        // this one does not exclude the master itself or a friend.
        if (_mockID != cCharacterManager.ErrorUniqueCharacterID  && cCharacterManager.SkillValidCharacter(_mockID))
        {
            iCharacterControllerBaseInterface _mockCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(_mockID);
            Vector2 vec2Mock = Vector2.zero;
            vec2Mock.x = _mockCharacter.RootPosition.x;
            vec2Mock.y = _mockCharacter.RootPosition.z;
            float distMock = Vector2.Distance(vec2, vec2Mock);
            // Moves only when at or beyond perfect skill range plus the mock's radius. For
            // example, perfect distance 3 and radius 0.5 give a threshold of 3.5, so at 5 the host
            // moves and at 2 control falls through to the nearest-enemy logic.
            if (distMock >= Host.LastSkillPerfectDistance + _mockCharacter.CharacterRadius)
            {
                float dis = _mockCharacter.CharacterRadius + Host.LastSkillPerfectDistance;
                Host.MovePosition = _mockCharacter.GetValidPosition(dis, Host.Master);
                Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;

                NeedMove = true;
                return;
            }
        }

        NeedMove = false;

        iCharacterControllerBaseInterface NearestEnemy = null;
        if (Host.Master.Manual && ManualAutoPlayModuleManager.AutoPlay || !Host.Master.Manual)
        {
            NearestEnemy = null;
            NeedMove = false;
        }

        if (Host.Master.IsMove)
        {
        }

        NeedMove = false;

        // NearestEnemy is still null here, so the target always comes from Host.NearestEnemy; an
        // error ID ends the pass with no move.
        if (NearestEnemy == null)
        {
            ulong NearestEnemyID = Host.NearestEnemy;
            if (NearestEnemyID == cCharacterManager.ErrorUniqueCharacterID)
            {
                return;
            }
            NearestEnemy = cCharacterManager.Instance.GetCharacterInAllGroup(NearestEnemyID);
        }

        if (NearestEnemy == null)
        {
            return;
        }

        //目标不存活不移动，目标不可选中不追击
        if (!NearestEnemy.AvailableTarget)
        {
            return;
        }

        //怪物目标应该Y一样的..
        Vector2 vec3 = Vector2.zero;
        vec3.x = NearestEnemy.RootPosition.x;
        vec3.y = NearestEnemy.RootPosition.z;
        // Desired stand-off is the enemy radius plus the last skill's perfect distance; the host
        // chases only while at or beyond it.
        float vecDist = NearestEnemy.CharacterRadius + Host.LastSkillPerfectDistance;

        //和敌人的距离
        float dist = Vector2.Distance(vec2, vec3);

        if (dist >=   vecDist)
        {
            // The mock is re-checked with stricter rules: it must be neither the master nor a
            // friend. Only when no such mock exists can a formation state stop the chase.
            _mockID = GameWorld.Instance.GetMockID(Host.MasterID);
            bool bValidMockCharacter = _mockID != cCharacterManager.ErrorUniqueCharacterID  && _mockID != Host.MasterID
                && !GameWorld.Instance.IsFriend(Host.MasterID, _mockID)
                && cCharacterManager.SkillValidCharacter(_mockID);

            if (!bValidMockCharacter)
            {
                // In the guard-hero formation state, the manually controlled character does not
                // chase.
                if (GameWorld.Instance.Scene.GetBattleProgress().IsFormationOpenGuardHeroState() && Host.Master.ID == cCharacterManager.Instance.Manual.ID)
                {
                    //开启锋矢阵
                    NeedMove = false;
                    return;
                }

                // In the guard formation state, hero-type monsters do not chase.
                if (GameWorld.Instance.Scene.GetBattleProgress().IsFormationOpenGuardState() && Host.Master.Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Hero)
                {
                    //开启锋矢阵
                    NeedMove = false;
                    return;
                }
            }

            // Updates the enemy's future cell position from its current root position before the
            // destination is computed.
            NearestEnemy.SyncFutureSectionCellPosition(NearestEnemy.RootPosition, false, false);
                MonsterBasic m_data = ViSealedDB<MonsterBasic>.Data(Host.Master.TemplateID);

                // When the host's monster template has DistanceType 1, the destination is a point
                // vecDist from the enemy's transform position, toward its RootPosition. If those
                // two positions coincide, Unity's normalized yields a zero vector and the
                // destination is the transform position itself. Other values, or no template row,
                // ask the enemy for a valid position at that distance.
                if (m_data!=null && m_data.DistanceType == 1)
                {
                    Host.MovePosition = NearestEnemy.Root.transform.position - (NearestEnemy.Root.transform.position - NearestEnemy.RootPosition).normalized * vecDist;
                }
                else
                {
                    Host.MovePosition = NearestEnemy.GetValidPosition(vecDist, Host.Master);
                }

            Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
            NeedMove = true;
            return;
        }else
        {
            // Already inside stand-off range, so there is no move and the result step skips the
            // move link.
            NeedMove = false;
            return;
        }
    }

    public override void DecisionNodeResultProcess()
    {
        // When a move was chosen, the move link runs first; the base result processing runs in
        // both cases.
        if (NeedMove)
        {
            if (NextNode_MoveAction != null)
            {
                Host.ExecAIDecisionNode( NextNode_MoveAction);
            }

            base.DecisionNodeResultProcess();
        }
        else
        {
            base.DecisionNodeResultProcess();
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        // A null or differently typed descriptor returns without linking, which leaves
        // NextNode_MoveAction unset.
        if (_nodeDesc == null)
        {
            return;
        }

        AIDecisionNodeConstructionParameter_AIDispositionProcess node = _nodeDesc as AIDecisionNodeConstructionParameter_AIDispositionProcess;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_MoveAction, node.NextNode_MoveAction, node);
    }

    /// <summary>
    /// Same enum value as the descriptor's Self below, which pairs this node with its construction
    /// parameter.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess; }
    }
}

/// <summary>
/// AI处置型 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_AIDispositionProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 位移处理
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_MoveAction;

    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess; }
    }
}
