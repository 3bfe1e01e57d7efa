using System.Collections.Generic;

/// <summary>
/// 技能执行条件分支节点_基础型：条件为真走 IsTrue，否则走 IsFalse
/// </summary>
public abstract class AIDecisionNode_SkillExecConditionBranch_Base : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// 条件成立
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkillExecConditionIsTrue;
    /// <summary>
    /// 条件不成立
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkillExecConditionIsFalse;

    /// <summary>
    /// The branch condition, read in the result step after DecisionNodeProcess has run.
    /// </summary>
    public abstract bool Condition { get; }

    public override void Reset()
    {
        NextNode_SkillExecConditionIsTrue = null;
        NextNode_SkillExecConditionIsFalse = null;
        base.Reset();
    }

    /// <summary>
    /// Adds both branches once; derived nodes add their extra links after calling this.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        base.Links();
        if (!_linkNodes.Contains(NextNode_SkillExecConditionIsTrue))
        {
            _linkNodes.Add(NextNode_SkillExecConditionIsTrue);
        }
        if (!_linkNodes.Contains(NextNode_SkillExecConditionIsFalse))
        {
            _linkNodes.Add(NextNode_SkillExecConditionIsFalse);
        }
        return _linkNodes;
    }

    public override void DecisionNodeResultProcess()
    {
        AIDecisionNodeBaseInterface _next = Condition ? NextNode_SkillExecConditionIsTrue : NextNode_SkillExecConditionIsFalse;
        if (_next != null)
        {
            Host.ExecAIDecisionNode(_next);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base node = _nodeDesc as AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base;
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_SkillExecConditionIsTrue, node.NextNode_SkillExecConditionIsTrue, node);
        ConstructionLinkNode(ref NextNode_SkillExecConditionIsFalse, node.NextNode_SkillExecConditionIsFalse, node);
    }
}
