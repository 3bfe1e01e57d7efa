/*
 * Tries to make the host's forced enemy the skill target. DecisionNodeProcess first runs the
 * inherited processing, then checks the forced enemy and hands it, with its position and radius,
 * to SetAITarget. The outcome is exposed through Condition, which the inherited branch logic
 * reads. SelfConstruction wires NextNode_SkipBlock itself and passes the same descriptor on for
 * the inherited links.
 */
using System.Collections.Generic;

/// <summary>
/// 强制敌方目标确认_基础型：有强制敌人（如嘲讽者）时以它为技能目标
/// </summary>
public abstract class AIDecisionNode_EnforcementEnemyTargetConfirmation_Base : AIDecisionNode_SkillExecConditionBranch_Base
{
    /// <summary>
    /// 跳过本块
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkipBlock;

    private bool mTargetConfirmed;

    public override void Reset()
    {
        NextNode_SkipBlock = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        base.Links();
        if (!_linkNodes.Contains(NextNode_SkipBlock))
        {
            _linkNodes.Add(NextNode_SkipBlock);
        }
        return _linkNodes;
    }

    public override bool Condition
    {
        get { return mTargetConfirmed; }
    }

    /// <summary>
    /// The forced enemy becomes the target only when it is valid and still matches the skill's
    /// target filters.
    /// </summary>
    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        // Reset after the inherited step so a confirmation from an earlier pass cannot leak into
        // this one.
        mTargetConfirmed = false;
        if (!Host.EnforcementEnemyIsValid)
        {
            return;
        }
        if (!Host.MatchSkillTargetCondition(Host.EnforcementEnemy, true))
        {
            return;
        }
        Host.SetAITarget(Host.EnforcementEnemy, Host.EnforcementEnemyPosition, Host.EnforcementEnemyRadius, true);
        // Confirmed only if the host's target is still valid after SetAITarget, not merely because
        // the call was made.
        mTargetConfirmed = Host.AITargetIsValid;
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base node = _nodeDesc as AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_Base;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_SkipBlock, node.NextNode_SkipBlock, node);
        base.SelfConstruction(node);
    }
}
