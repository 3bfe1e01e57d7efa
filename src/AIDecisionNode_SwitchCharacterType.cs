/*
 * Three-way branch that adds an empty route, for a character that cannot act, to the
 * condition-branch base. DecisionNodeProcess runs the base step first. It then marks the pass
 * empty when the host's master is missing, dead or not activated. Otherwise it sets Condition from
 * whether the master has no skill handle and the host's current skill is valid.
 * DecisionNodeResultProcess sends an empty pass to the empty node and leaves every other pass to
 * the base routing.
 */
using System.Collections.Generic;

/// <summary>
/// 角色类型切换：神兵直接释放本地技能，不可行动的角色待机，其余进入AI类型切换
/// </summary>
public class AIDecisionNode_SwitchCharacterType : AIDecisionNode_SkillExecConditionBranch_Base
{
    /// <summary>
    /// 空指令（角色不可行动）
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkillExecEmpty;

    /// <summary>
    /// Computed in DecisionNodeProcess and returned through Condition.
    /// </summary>
    private bool mCondition;
    /// <summary>
    /// When true, the result step bypasses the base routing entirely.
    /// </summary>
    private bool mEmpty;

    public override bool Condition
    {
        get { return mCondition; }
    }

    public override void Reset()
    {
        NextNode_SkillExecEmpty = null;
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        // The base fills the shared list; the Contains check stops repeated calls from adding the
        // empty node again.
        base.Links();
        if (!_linkNodes.Contains(NextNode_SkillExecEmpty))
        {
            _linkNodes.Add(NextNode_SkillExecEmpty);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mCondition = false;
        // The null test comes first, so IsDead and IsActived are only read on an existing master.
        mEmpty = Host.Master == null || Host.Master.IsDead || !Host.Master.IsActived;
        if (mEmpty)
        {
            // Condition stays false on an empty pass.
            return;
        }

        // Only a character bound to no skill set (the divine weapon) casts locally.
        mCondition = Host.Master.SkillHandle == null && Host.SkillIsValid;
    }

    public override void DecisionNodeResultProcess()
    {
        if (mEmpty)
        {
            if (NextNode_SkillExecEmpty != null)
            {
                Host.ExecAIDecisionNode(NextNode_SkillExecEmpty);
            }
            return;
        }
        base.DecisionNodeResultProcess();
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_SwitchCharacterType node = _nodeDesc as AIDecisionNodeConstructionParameter_SwitchCharacterType;
        if (node == null)
        {
            return;
        }

        // Links its own empty node first, then lets the base wire its branches from the same
        // parameter.
        ConstructionLinkNode(ref NextNode_SkillExecEmpty, node.NextNode_SkillExecEmpty, node);
        base.SelfConstruction(node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SwitchCharacterType; }
    }
}
