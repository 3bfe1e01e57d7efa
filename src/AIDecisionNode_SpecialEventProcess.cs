/*
 * Two-way branch in the AI decision chain that first tries to cast a scene-halo skill held by the
 * controlled character. DecisionNodeProcess clears the host's skill and asks the master for a
 * skill of that type. If one comes back, it sets that skill on the host and records whether the
 * host accepts it as valid. DecisionNodeResultProcess then runs the cast branch when that check
 * passed and the continue branch otherwise, so the two methods must run in that order on each
 * pass. SelfConstruction wires both branches from a matching construction parameter.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特殊事件处理：有特殊技能时先释放，否则继续后续流程
/// </summary>
public class AIDecisionNode_SpecialEventProcess : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_ExecSpecialEventSkill;
    public AIDecisionNodeBaseInterface NextNode_ContinueFollowStep;
    /// <summary>
    /// Written by DecisionNodeProcess and read by DecisionNodeResultProcess to choose the branch.
    /// </summary>
    private bool mExecSkill;

    public override void Reset()
    {
        NextNode_ExecSpecialEventSkill = null;
        NextNode_ContinueFollowStep = null;
        base.Reset();
    }

    /// <summary>
    /// The list is built once, from the branch fields as they are on the first call, with the cast
    /// branch at index 0 and the continue branch at index 1; either entry may be null.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_ExecSpecialEventSkill);
            _linkNodes.Add(NextNode_ContinueFollowStep);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        // Cleared first, so a result from an earlier pass never carries over when no skill is
        // found.
        mExecSkill = false;
        Host.ClearSkill();
        int _skill = Host.Master.Skill((int)SkillControllerContextConfigData.SkillType.SKILLTYPE_SCENEHALOSKILL);
        // No scene-halo skill: mExecSkill stays false and the pass goes to the continue branch.
        if (_skill == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return;
        }
        Host.SetAISkill(_skill);
        mExecSkill = Host.SkillIsValid;
    }

    public override void DecisionNodeResultProcess()
    {
        if (mExecSkill)
        {
        // A null branch ends the chain at this node.
        if (NextNode_ExecSpecialEventSkill != null)
            {
                Host.ExecAIDecisionNode(NextNode_ExecSpecialEventSkill);
            }
        }
        else
        {
        if (NextNode_ContinueFollowStep != null)
            {
                Host.ExecAIDecisionNode(NextNode_ContinueFollowStep);
            }
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_SpecialEventProcess node = _nodeDesc as AIDecisionNodeConstructionParameter_SpecialEventProcess;
        // A parameter of another type leaves both branch fields unchanged.
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_ExecSpecialEventSkill, node.NextNode_ExecSpecialEventSkill, node);
        ConstructionLinkNode(ref NextNode_ContinueFollowStep, node.NextNode_ContinueFollowStep, node);
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SpecialEventProcess; }
    }
}
