/*
 * Decides, for the skill and target already placed on Host, whether to cast now, walk into range,
 * give up or report failure, then routes to one of five links. DecisionNodeProcess resets its
 * private flags and sets them from range checks on the ground plane. DecisionNodeResultProcess
 * reads those flags together with Host state, so the two must run in that order. Skills locked by
 * manual control either cast anyway when ManualForceExec is set or report a failure to the master.
 * Walking toward a skill target records m_nPreSkillMoveTargetSkillID, which the safe-move node
 * checks and a character cast clears.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 通用技能单元
/// </summary>
public abstract class AIDecisionNode_SkillExecModule_Base : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// 释放技能
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkillCommand_Character;
    /// <summary>
    /// 释放自定义技能
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkillCommand_Local;
    /// <summary>
    /// 移动技能
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_MoveCommand;
    /// <summary>
    /// 技能执行发生错误（没有目标选择）
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkillExecError;
    /// <summary>
    /// 执行AI处置型
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_ExecAIDisposition;

    /// <summary>
    /// The base value is false; the enemy subclass below returns the config's Skip_AIDisposition
    /// instead.
    /// </summary>
    public virtual bool ExecAIDispositionProcess
    {
        get { return false; }
    }

    /// <summary>
    /// Flags written by DecisionNodeProcess and consumed by DecisionNodeResultProcess; all of them
    /// are cleared at the start of each pass.
    /// </summary>
    private bool FireSkill;
    private bool SkipSkill;
    private bool ForceSkillLocal;
    private bool DirectExecAIDisposition;
    /// <summary>
    /// 是否需要移动到技能距离
    /// </summary>
    private bool NeedMoveCommand = true;

    public abstract bool IsEnemySkill { get; }

    public static readonly float EulerYRandomRang = 60f;//抽取随机角度的区间
    /// <summary>
    /// 偏移角度的，偏移距离的随机消散区间
    /// </summary>
    public static readonly float MoveDeltaRandomRang = 0.15f;

    /// <summary>
    /// Clears all five links and drops the cached link list, so Links rebuilds it.
    /// </summary>
    public override void Reset()
    {
        NextNode_SkillCommand_Character = null;
        NextNode_MoveCommand = null;
        NextNode_SkillCommand_Local = null;
        NextNode_SkillExecError = null;
        NextNode_ExecAIDisposition = null;

        if (_linkNodes != null)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }

        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        // Built once in this order; later changes to the link fields are not reflected until
        // Reset.
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add( NextNode_SkillCommand_Character);
            _linkNodes.Add( NextNode_SkillCommand_Local);
            _linkNodes.Add( NextNode_MoveCommand);
            _linkNodes.Add( NextNode_SkillExecError);
            _linkNodes.Add( NextNode_ExecAIDisposition);
        }

        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        // Clearing first means an early return leaves no stale decision. For example, the
        // ValidExecSkill return below leads the result step to the error link.
        FireSkill = false;
        SkipSkill = false;
        ForceSkillLocal = false;
        NeedMoveCommand = false;
        DirectExecAIDisposition = false;

        ulong _mockID = GameWorld.Instance.GetMockID(Host.MasterID);
        bool bValidMockCharacter = _mockID != cCharacterManager.ErrorUniqueCharacterID && _mockID != Host.MasterID && !GameWorld.Instance.IsFriend(Host.MasterID, _mockID)
            && cCharacterManager.SkillValidCharacter(_mockID);

        if (!Host.ValidExecSkill)
        {
            return;
        }

        // Self-targeted skills cast immediately; the target is set to the master only if no valid
        // target is already held.
        if (Host.SelfSkill)
        {
            FireSkill = true;
            if (!Host.AITargetIsValid)
            {
                Host.SetAITarget(Host.MasterID);
            }
            return;
        }

        // Multi-target skills skip the range checks, and the result step sends them to the local
        // skill link.
        if (Host.ValidMultiSkill)
        {
            FireSkill = true;
            return;
        }

        if (Host.AITargetIsSelf)
        {
            FireSkill = true;
            return;
        }

        // Planar distance from the master to the AI target, using x and z only.
        Vector2 vec2Target = Vector2.zero;
        vec2Target.x = Host.AITargetPosition.x;
        vec2Target.y = Host.AITargetPosition.z;
        Vector2 vec2Hero = Vector2.zero;
        vec2Hero.x = Host.Master.RootPosition.x;
        vec2Hero.y = Host.Master.RootPosition.z;
        //和技能释放目标的距离
        float fDistance = Vector2.Distance(vec2Hero, vec2Target);


        // Too close for a skill with a minimum range. SkipSkill is set, which the result step
        // routes to the error link, unless a manually locked skill is forced; a forced skill casts
        // through the local link.
        if (Host.AISkillHasMinLimit && fDistance <= Host.AISkillMinLimit)
        {
            if (Host.Master.IsLockedManualSkill(Host.AISkill))
            {
                if (Host.ManualForceExec)
                {
                    //如果配置强制手动执行, 则按照优先级锁定技能
                    FireSkill = true;
                    SkipSkill = false;
                    ForceSkillLocal = true;
                    NeedMoveCommand = false;
                    DirectExecAIDisposition = false;
                    return;
                }
                Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR);
            }
            SkipSkill = true;
            return; 
        }

        // Maximum reach is the skill's maximum distance plus the target's radius; within it, the
        // skill casts through the final else.
        float fDMax = Host.AISkillMaxDistance + Host.AITargetRadius;
        if (fDistance > fDMax)
        {
            //处理AI偶尔的抖动
            //目标距离小于完美释放距离时直接释放技能 ----
            if (( fDistance - (Host.AISkillPerfectDistance + Host.AITargetRadius) )<= SectionCell.SECTIONCELLLENGTHHALFDELTA)
            {
                SkipSkill = false;

                FireSkill = true;
                NeedMoveCommand = false;
                DirectExecAIDisposition = false;
                return;
            }

            // For a manual, non-auto-play locked skill, forced execution casts through the
            // character link, because ForceSkillLocal stays false. Otherwise the failure is
            // reported and, with all flags false, the result step runs no link.
            if (Host.Master.Manual && !ManualAutoPlayModuleManager.AutoPlay && Host.Master.IsLockedManualSkill(Host.AISkill))
            {
                if (Host.ManualForceExec)
                {
                    //如果配置强制手动执行, 则按照优先级锁定技能
                    SkipSkill = false;

                    FireSkill = true;
                    NeedMoveCommand = false;
                    DirectExecAIDisposition = false;
                    return;
                }
                else
                {
                    Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR);

                    FireSkill = false;
                    SkipSkill = false;
                    ForceSkillLocal = false;
                    NeedMoveCommand = false;
                    DirectExecAIDisposition = false;
                    return;
                }
            }
            else
            {
                // All other cases fall through to auto-move handling without casting.
                FireSkill = false;
            }

            // Skills without auto-move are skipped, which sends them to the error link, unless a
            // locked skill is forced to cast locally.
            if (!Host.AISkillAutoMove)
            {
                if (Host.Master.IsLockedManualSkill(Host.AISkill))
                {
                    if (Host.ManualForceExec)
                    {
                        //如果配置强制手动执行, 则按照优先级锁定技能
                        FireSkill = true;
                        SkipSkill = false;
                        ForceSkillLocal = true;
                        NeedMoveCommand = false;
                        DirectExecAIDisposition = false;
                        return;
                    }
                    Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR);
                }
                SkipSkill = true;
                return;
            }

            //////////////////////格子问题/////////////////////////////////
            if (Host.STATE == AIState.State.AISTATE_MOVE)
            {
                Vector2 vecFuturePos = Vector2.zero;
                vecFuturePos.x = Host.Master.FutureSectionCellPosition.x;
                vecFuturePos.y = Host.Master.FutureSectionCellPosition.z;
                float distFuture = Vector2.Distance(vecFuturePos, vec2Target);
                if (distFuture < fDMax)
                {
                    NeedMoveCommand = false;
                    return;
                }
            }

            //给个移动参数
            Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
            // Stand-off distance is the target radius plus the perfect distance scaled by a random
            // factor in [0.85, 1.15]. For example, radius 0.5, perfect 4 and a draw of 0.1 give
            // 0.5 + 1.1 × 4 = 4.9.
            float dis = Host.AITargetRadius + (1 + UnityEngine.Random.Range(-MoveDeltaRandomRang, MoveDeltaRandomRang)) * Host.AISkillPerfectDistance;
            if (GameWorld.Instance.GetSpaceType() == 400) //如果是竞技场，就按照默认位置不变。
                Host.MovePosition = Host.AITargetController.Root.transform.position;
            else
                Host.MovePosition = Host.AITargetController.GetValidPosition(dis, Host.Master);

            NeedMoveCommand = true;
 
            
            // The first move for a skill records the skill and its target. A repeated move for the
            // same skill keeps the skill ID but clears the target ID. While the skill ID is
            // nonzero, the safe-move node does not act.
            if (Host.m_nPreSkillMoveTargetSkillID != Host.AISkill)
            {
                Host.m_nPreSkillMoveTargetSkillID = Host.AISkill;
                Host.m_ulPreSkillMoveTargetId = Host.AITargetController.ID;
            }
            else
            {
                Host.m_ulPreSkillMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
            }
        }
        else
        {
            FireSkill = true;
        }
    }


    public override void DecisionNodeResultProcess()
    {
        // DirectExecAIDisposition takes precedence. Otherwise, an invalid skill or SkipSkill goes
        // to the error link. A cast goes to the local link for multi-target or forced-local skills
        // and to the character link for all others. A non-cast goes to the move link only when
        // NeedMoveCommand is set.
        if (!DirectExecAIDisposition)
        {
            if (Host.ValidExecSkill && !SkipSkill)
            {
                if (FireSkill)
                {
                    if (Host.ValidMultiSkill || ForceSkillLocal)
                    {
                        if (NextNode_SkillCommand_Local != null)
                        {
                            Host.ExecAIDecisionNode(NextNode_SkillCommand_Local);
                        }
                    }
                    else
                    {
                        if (NextNode_SkillCommand_Character != null)
                        {
                            Host.ExecAIDecisionNode(NextNode_SkillCommand_Character);

                            // Casting the skill that triggered the recorded move clears the
                            // record, which lets the safe-move node act again.
                            if (Host.AISkill == Host.m_nPreSkillMoveTargetSkillID)
                            {
                                Host.m_nPreSkillMoveTargetSkillID = 0;
                                Host.m_ulPreSkillMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
                            }
                        }
                    }
                }
                else //SKip
                {
                    if (NeedMoveCommand && NextNode_MoveCommand != null)
                    {
                        Host.ExecAIDecisionNode(NextNode_MoveCommand);
                    }
                }
            }
            else
            {
                if (NextNode_SkillExecError != null)
                {
                    Host.ExecAIDecisionNode(NextNode_SkillExecError);
                }
            }
        }
        else
        {
            if (NextNode_ExecAIDisposition != null)
            {
                Host.ExecAIDecisionNode(NextNode_ExecAIDisposition);
            }
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (_nodeDesc == null)
        {
            return;
        }

        // The descriptor must derive from the SkillExecModule descriptor base; otherwise no links
        // are built.
        AIDecisionNodeConstructionParameter_SkillExecModule_Base node = _nodeDesc as AIDecisionNodeConstructionParameter_SkillExecModule_Base;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_SkillCommand_Character, node.NextNode_SkillCommand_Character, node);
        ConstructionLinkNode(ref NextNode_SkillCommand_Local, node.NextNode_SkillCommand_Local, node);
        ConstructionLinkNode(ref NextNode_MoveCommand, node.NextNode_MoveCommand, node);
        ConstructionLinkNode(ref NextNode_SkillExecError, node.NextNode_SkillExecError, node);
        ConstructionLinkNode(ref NextNode_ExecAIDisposition, node.NextNode_ExecAIDisposition, node);
    }
}


/// <summary>
/// 构造器
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_SkillExecModule_Base : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// 释放技能
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Character;
    /// <summary>
    /// 释放自定义技能
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Local;
    /// <summary>
    /// 移动技能
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_MoveCommand;
    /// <summary>
    /// 技能执行发生错误（没有目标选择）
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecError;
    /// <summary>
    /// 执行AI处置型
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAIDisposition;
}

/// <summary>
/// 通用释放模块of怪物
/// </summary>
public abstract class AIDecisionNode_SkillExecModule_EnemyBase : AIDecisionNode_SkillExecModule_Base
{
    public override bool IsEnemySkill
    {
        get { return true; }
    }

    /// <summary>
    /// The enemy variant reports the configured Skip_AIDisposition flag.
    /// </summary>
    public override bool ExecAIDispositionProcess
    {
        get
        {
            if (Host.Config.Skip_AIDisposition)
            {
                return true;
            }

            return false;
        }
    }
}
