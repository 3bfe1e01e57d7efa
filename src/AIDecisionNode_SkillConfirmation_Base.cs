/*
 * Picks the skill one block of the think tree uses and chooses which of five linked nodes runs
 * next. DecisionNodeProcess clears the host's skill, looks up the skill of the subclass's
 * SkillType on the host's character, and stores the chosen link in mResultNode.
 * DecisionNodeResultProcess, run afterwards, hands that node to the host context. SelfConstruction
 * builds the links from a matching construction parameter, and Reset clears them before the node
 * is reused.
 */
using System.Collections.Generic;

/// <summary>
/// 技能确认节点_基础型：按本块的技能类型选出可用技能，再决定后续流程
/// </summary>
public abstract class AIDecisionNode_SkillConfirmation_Base : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// 跳过本块
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_SkipBlock;
    /// <summary>
    /// 直接对自己释放技能
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_DirectExecSelfSkill;
    /// <summary>
    /// 直接释放本地技能（不需要目标）
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_DirectExecLocalSkill;
    /// <summary>
    /// 执行躲闪
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_ExecDodge;
    /// <summary>
    /// 执行技能目标过滤
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_ExecSkillTargetFilter;

    /// <summary>
    /// 本块对应的技能类型
    /// </summary>
    public abstract SkillControllerContextConfigData.SkillType SkillType { get; }

    /// <summary>
    /// Written by DecisionNodeProcess and read by DecisionNodeResultProcess, so the two must run in
    /// that order on the same host.
    /// </summary>
    private AIDecisionNodeBaseInterface mResultNode;

    /// <summary>
    /// The links and the result are cleared before base.Reset, so a reused node carries nothing
    /// into its next tree; base.Reset then drops the cached list and the host.
    /// </summary>
    public override void Reset()
    {
        NextNode_SkipBlock = null;
        NextNode_DirectExecSelfSkill = null;
        NextNode_DirectExecLocalSkill = null;
        NextNode_ExecDodge = null;
        NextNode_ExecSkillTargetFilter = null;
        mResultNode = null;
        base.Reset();
    }

    /// <summary>
    /// Built once, in the fixed order skip, self, local, dodge, filter; entries are null for links
    /// the description left empty.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (_linkNodes == null)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_SkipBlock);
            _linkNodes.Add(NextNode_DirectExecSelfSkill);
            _linkNodes.Add(NextNode_DirectExecLocalSkill);
            _linkNodes.Add(NextNode_ExecDodge);
            _linkNodes.Add(NextNode_ExecSkillTargetFilter);
        }
        return _linkNodes;
    }

    /// <summary>
    /// The skill of this block's type is looked up on the host's character. Without one the block
    /// is skipped. A skill with no target goes straight to the local cast, a pure self skill to the
    /// self cast, and every other skill to target filtering; a host configured to dodge dodges
    /// first when it was just hit.
    /// </summary>
    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        // Skip is the default, so every early return below leaves the block skipped.
        mResultNode = NextNode_SkipBlock;
        // Clearing first means a skipped block leaves no skill from an earlier pass on the host.
        Host.ClearSkill();

        if (SkillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL)
        {
            return;
        }

        int _skill = Host.Master.Skill((int)SkillType);
        if (_skill == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return;
        }

        Host.SetAISkill(_skill);
        if (!Host.SkillIsValid)
        {
            return;
        }

        // Dodge needs a dodge link as well; without one, a hit host goes on to the checks below.
        if (Host.Config.AIDisposition_EnableDodge && Host.ValidHostHitedEvent && NextNode_ExecDodge != null)
        {
            mResultNode = NextNode_ExecDodge;
            return;
        }

        // Both priorities must be no-target: top NOTARGET with sub SELF fails here and also fails
        // the self check, so it goes to target filtering.
        if (Host.TopPriority == SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET
            && Host.SubPriority == SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET)
        {
            mResultNode = NextNode_DirectExecLocalSkill;
            return;
        }

        // Only the top priority decides a self skill; the host's own ID becomes the target.
        if (Host.TopPriority == SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_SELF)
        {
            Host.SelfSkill = true;
            Host.SetAITarget(Host.MasterID);
            mResultNode = NextNode_DirectExecSelfSkill;
            return;
        }

        mResultNode = NextNode_ExecSkillTargetFilter;
    }

    public override void DecisionNodeResultProcess()
    {
        // A null result, from an empty link, ends the pass at this node.
        if (mResultNode != null)
        {
            Host.ExecAIDecisionNode(mResultNode);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        AIDecisionNodeConstructionParameter_SkillConfirmation_Base node = _nodeDesc as AIDecisionNodeConstructionParameter_SkillConfirmation_Base;
        // A description of another type leaves every link unset.
        if (node == null)
        {
            return;
        }

        ConstructionLinkNode(ref NextNode_SkipBlock, node.NextNode_SkipBlock, node);
        ConstructionLinkNode(ref NextNode_DirectExecSelfSkill, node.NextNode_DirectExecSelfSkill, node);
        ConstructionLinkNode(ref NextNode_DirectExecLocalSkill, node.NextNode_DirectExecLocalSkill, node);
        ConstructionLinkNode(ref NextNode_ExecDodge, node.NextNode_ExecDodge, node);
        ConstructionLinkNode(ref NextNode_ExecSkillTargetFilter, node.NextNode_ExecSkillTargetFilter, node);
    }
}
