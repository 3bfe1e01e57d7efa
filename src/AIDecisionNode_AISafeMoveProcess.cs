/*
 * Keeps a monster at a safe range from an enemy in hit-and-run configurations. DecisionNodeProcess
 * may pick a retreat point on the navigation mesh and set m_bIsSafeMove, and
 * DecisionNodeResultProcess then runs one of three links, so processing must come first in each
 * pass. The enemy being fled is cached on Host.m_ulSafeMoveTargetId across passes. The cache is
 * cleared when the enemy is out of range, no navigable point exists or hit-and-run is off.
 * Config.AIDisposition_SafeMoveType (1 or 2) selects which link handles a retreat.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 怪物安全移动处理节点
/// </summary>
public class AIDecisionNode_AISafeMoveProcess : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// Result of the last DecisionNodeProcess; it is true only when a retreat destination was
    /// written to Host.MovePosition.
    /// </summary>
    private bool m_bIsSafeMove = false;

    /// <summary>
    /// 下一个玩家AI节点
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_ExecAI;

    /// <summary>
    /// 安全移动节点
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SafeMove;
    
    /// <summary>
    /// 直接进站
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_DirectSTBY;

    public override void Reset()
    {
        // Resets the flag and all three links and drops the cached link list, so Links rebuilds
        // it.
        m_bIsSafeMove = false;
        NextNode_SafeMove = null;
        NextNode_ExecAI = null;
        NextNode_DirectSTBY = null;
        if (_linkNodes != null)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_ExecAI);
            _linkNodes.Add(NextNode_SafeMove);
            _linkNodes.Add(NextNode_DirectSTBY);
        }
        return _linkNodes;
    }
    private bool NeedMove;

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        //---------------安全移动处理---------------

        Vector3 pos = Host.Master != null ? Host.Master.RootPosition : Vector3.zero;

        // Safe moves are considered only with hit-and-run enabled and no pending move toward a
        // skill target. The skill module sets m_nPreSkillMoveTargetSkillID when it walks into
        // range and zeroes it when that skill casts. Otherwise the cached enemy is forgotten.
        if (Host.Config.AIDisposition_EnableHitAndRun && Host.m_nPreSkillMoveTargetSkillID == 0)
        {
				if (Host.Config.AIDisposition_SafeMoveType == 1
					|| Host.Config.AIDisposition_SafeMoveType == 2)///安全移动处理
				{
					if (Host.Master != null)
					{
						if (Host.Config.AIDisposition_SafeRang > 0)
						{
							if (GameWorld.Instance.EnemyIsAlive(Host.MasterID))
							{
							///由于GetNearestEnemy可能是障碍物，所以需要有一个记录缓存本地
							ulong NearestCharacterID = Host.m_ulSafeMoveTargetId;

							// Reuses the cached enemy so the same one is fled from across passes;
							// a fresh nearest-enemy query happens only when nothing is cached.
							if (NearestCharacterID == cCharacterManager.ErrorUniqueCharacterID)
							{
								NearestCharacterID = GameWorld.Instance.GetNearestEnemy(Host.MasterID);
								Host.m_ulSafeMoveTargetId = NearestCharacterID;
							}

							if (NearestCharacterID != cCharacterManager.ErrorUniqueCharacterID)
							{
								iCharacterControllerBaseInterface NearestTargetChara = cCharacterManager.Instance.GetCharacterInAllGroup(NearestCharacterID);
								// Retreats only when the master has no manually assigned target;
								// otherwise control reaches the cache reset below.
								if (NearestTargetChara != null && Host.Master.ManualTarget == cCharacterManager.ErrorUniqueCharacterID) ///如果被玩家指定，怪的移动将会是..受限制，所以这里还是选最近的移动。  ----
								{
									Vector3 TargetPos = NearestTargetChara.RootPosition;
									// The enemy is projected to the master's height so that only
									// horizontal distance counts.
									TargetPos.y = Host.Master.RootPosition.y;
									// Retreat threshold is the safe range minus the master's
									// radius. For example, range 5 and radius 1 give 4, so an
									// enemy 3 away triggers a retreat and one 4.5 away does not.
									if (NearestTargetChara != null && Host.Config.AIDisposition_SafeRang - Host.Master.Config.mCharacterRadius > Vector3.Distance(TargetPos, Host.Master.RootPosition))
									{
										pos = (Host.Master.RootPosition - TargetPos);
										// Destination lies safe-range units from the master,
										// directly away from the enemy. With the master at
										// (0,0,0), the enemy at (3,0,0) and range 5, its x and z
										// are (-5, 0) before the navigation lookup.
										pos = Host.Master.RootPosition + pos.normalized * Host.Config.AIDisposition_SafeRang;
										pos.y = 1000;
										Ray ray = new Ray(pos, new Vector3(0, -1, 0));
										Vector3 targetpos = NavigationCommon.GetValidNavPosition(pos);
										// No navigable point was found, so there is no move. The
										// cached enemy is dropped so the next pass queries again.
										if (targetpos == SectionCell.ERRORPOSITIONVEC3) //找不到位置。
										{
											m_bIsSafeMove = false;
											Host.m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
											return;
										}
										// The snapped point is compared with the master's position
										// at the same height, so only horizontal offset decides
										// whether to move.
										TargetPos = Host.Master.RootPosition;
										TargetPos.y = targetpos.y;
										float dsit = Vector3.Distance(targetpos, TargetPos);
										//当前位置已经足够安全。不移动了。
										if (dsit <= 0.1f)///0.1 其实是hacker模式下可以认为的误差。。
										{
											//窝着
											m_bIsSafeMove = false;
											return;
										}
										// The cached enemy is kept, so later passes keep fleeing
										// the same one.
										Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
										Host.MovePosition = targetpos;
										m_bIsSafeMove = true;
										return;

									}
								}
								///当前位置没事的。无需安全移动。
								m_bIsSafeMove = false;
								Host.m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
							}
							else ///找不到。。
							{
								Host.m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
							}
							}

							///都找不到敌人，当然不用移动辣
							m_bIsSafeMove = false;
							Host.m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
						}
					}
				}
        }
        else
        {
            m_bIsSafeMove = false;
            Host.m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
        }

    }

    public override void DecisionNodeResultProcess()
    {
        // A type 1 retreat runs the direct-standby link and a type 2 retreat runs the safe-move
        // link; any other type runs nothing on a retreat. Without a retreat, the ExecAI link runs,
        // falling back to the direct-standby link when ExecAI is unset. The base result step runs
        // afterwards in every case.
        if (m_bIsSafeMove)
        {
            if (Host.Config.AIDisposition_SafeMoveType == 1)
            {
                if (NextNode_DirectSTBY != null)
                {
                    Host.ExecAIDecisionNode(NextNode_DirectSTBY);
                }
            }
            else if (Host.Config.AIDisposition_SafeMoveType == 2)
            {
                if (NextNode_SafeMove != null)
                {
                    Host.ExecAIDecisionNode(NextNode_SafeMove);
                }
            }
        }
        else
        {
            if (NextNode_ExecAI != null)
            {
                Host.ExecAIDecisionNode(NextNode_ExecAI);
            }
            else
            {
                Host.ExecAIDecisionNode(NextNode_DirectSTBY);
            }
        }
        base.DecisionNodeResultProcess();
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (_nodeDesc == null)
        {
            return;
        }

        // Expects the SafeMoveProcess descriptor; any other type or null leaves all three links
        // unset.
        AIDecisionNodeConstructionParameter_SafeMoveProcess node = _nodeDesc as AIDecisionNodeConstructionParameter_SafeMoveProcess;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_ExecAI, node.NextNode_ExecAI, node);
        ConstructionLinkNode(ref NextNode_SafeMove, node.NextNode_SafeMove, node);
        ConstructionLinkNode(ref NextNode_DirectSTBY, node.NextNode_DirectSTBY, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionSafeMoveProcess; }
    }
}

/// <summary>
/// 怪物安全移动处理节点构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_SafeMoveProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 释放技能后 Command
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAI;

    /// <summary>
    /// 安全移动节点
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SafeMove;
    /// <summary>
    /// 直接进站
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectSTBY;
    
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionSafeMoveProcess; }
    }
}
