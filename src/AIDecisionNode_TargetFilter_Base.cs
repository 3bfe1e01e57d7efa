/*
 * Chooses the target for the current AI skill by running a filter with the host's top priority
 * and, if that yields nothing usable, its sub priority. A valid target, a self-cast or a
 * multi-target result satisfies Condition, and routing is then left to the inherited result step.
 * When neither filter succeeds and the skill is manually locked with forced execution, an extra
 * link casts the skill locally without a target. Without forcing, a no-target failure is reported
 * to the master.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 技能目标过滤节点_基础型
/// </summary>
public abstract class AIDecisionNode_TargetFilter_Base : AIDecisionNode_SkillExecConditionBranch_Base
{
    /// <summary>
    /// 直接执行技能（不启动技能）
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_DirectExecSkillLocal;

    public override void Reset()
    {
        NextNode_DirectExecSkillLocal = null;
        base.Reset();
    }

    public override System.Collections.Generic.List<AIDecisionNodeBaseInterface> Links()
    {
        // Calls the base first so that _linkNodes exists; the Contains check stops repeated calls
        // from appending the extra link again.
        base.Links();

        if (!_linkNodes.Contains(NextNode_DirectExecSkillLocal))
        {
            _linkNodes.Add(NextNode_DirectExecSkillLocal);
        }

        return _linkNodes;
    }

    /// <summary>
    /// Set when a forced manual skill has no target; it makes the result step choose the direct
    /// local link.
    /// </summary>
    private bool ExecLocalSkillFlag;

    /// <summary>
    /// 释放目标过滤
    /// </summary>
    /// <param name="_filter">过滤条件</param>
    public void TargetFilter(SkillControllerContextConfigData.TargetFilterType _filter)
    {
        ulong TargetID = cCharacterManager.ErrorUniqueCharacterID;
        bool selfTarget = false;
        bool multiTarget = false;
        // The static filter fills three outputs. A self result takes precedence over multi-target,
        // which takes precedence over a single ID.
        SkillControllerContextConfigData.TargetFilter(Host, _filter, Host.TargetFilterAffix, ref TargetID, ref selfTarget, ref multiTarget);

        if (selfTarget)
        {
            // A self-cast also makes the master the AI target, subject to the same validity check
            // as any other target.
            Host.SelfSkill = selfTarget;
            SetAITarget( Host.MasterID);
        }
        else if (multiTarget)
        {
            Host.ValidMultiSkill = multiTarget;
        }
        else if (TargetID != cCharacterManager.ErrorUniqueCharacterID)
        {
            SetAITarget( TargetID);
        }
    }

    private void SetAITarget(ulong _targetID)
    {
        // Error IDs and characters that fail SkillValidCharacter are ignored, so Host's target
        // stays cleared.
        if (_targetID != cCharacterManager.ErrorUniqueCharacterID
                && cCharacterManager.SkillValidCharacter(_targetID))
        {
            Host.SetAITarget(_targetID);
        }
    }

    public override bool Condition
    {
        get
        {
            return Host.AITargetIsValid || Host.SelfSkill || Host.ValidMultiSkill;
        }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        // The previous target is cleared first so that Condition reflects only this pass's
        // filters.
        Host.ClearAITarget();
        ExecLocalSkillFlag = false;

        TargetFilter( Host.TopPriority);
        // The sub priority is tried only when the top-priority filter produced no usable result.
        if (!Condition)
        {
            TargetFilter( Host.SubPriority);
        }

        if (!Condition)
        {
            if (Host.Master.IsLockedManualSkill(Host.AISkill))
            {
                if (Host.ManualForceExec)
                {
                    //如果配置强制手动执行, 则按照优先级直接执行技能
                    ExecLocalSkillFlag = true;
                    return;
                }
                Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.NOMATCHTARGET);
            }
        }
    }

    public override void DecisionNodeResultProcess()
    {
        // The forced local link runs instead of the base result step, not in addition to it.
        if (ExecLocalSkillFlag)
        {
            if (NextNode_DirectExecSkillLocal != null)
            {
                Host.ExecAIDecisionNode( NextNode_DirectExecSkillLocal);
            }
        }
        else
        {
            base.DecisionNodeResultProcess();
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (_nodeDesc == null)
        {
            return;
        }

        AIDecisionNodeConstructionParameter_TargetFilter_Base node = _nodeDesc as AIDecisionNodeConstructionParameter_TargetFilter_Base;
        if (node == null)
        {
            return;
        }

        // The node's own link is set before the base descriptor links; a wrong descriptor type
        // skips both.
        ConstructionLinkNode(ref NextNode_DirectExecSkillLocal, node.NextNode_DirectExecSkillLocal, node);

        base.SelfConstruction(node);
    }
}

/// <summary>
/// 构造器
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_TargetFilter_Base : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    /// <summary>
    /// 直接执行技能（不启动技能）
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecSkillLocal;
}
