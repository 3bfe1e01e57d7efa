using UnityEngine;

/// <summary>
/// 手动点中角色后，AI改为攻击目标
/// </summary>
public class AIDecisionNode_ManualTargetProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    private bool mCondition;

    /// <summary>
    /// True while the host character has a valid manually picked target, which becomes the forced enemy.
    /// </summary>
    public override bool Condition
    {
        get { return mCondition; }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        mCondition = false;
        Vector3 _pos = Vector3.zero;
        float _radius = 0f;
        if (Host.Master.ValidManualTarget(ref _pos, ref _radius))
        {
            Host.SetEnforcementEnemyTarget(Host.Master.ManualTarget, _pos, _radius);
            mCondition = true;
        }
    }

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualTargetProcess; }
    }
}
