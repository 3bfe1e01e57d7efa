using System.Collections.Generic;
using UnityEngine;

//角色体系的继承结构
// iCharacterController_Damaged_Interface：可以被攻击（受伤害）的角色；技能与Buff按此类型收集敌人和友方目标

public class iCharacterController_Damaged_Interface : iCharacterControllerBaseInterface
{
    /// <summary>
    /// 角色身上的受击点（技能按它们判断命中与受击特效位置）
    /// </summary>
    public List<HitedAgent> mHitedAgentComponents = new List<HitedAgent>();

    public iCharacterController_Damaged_Interface()
    {
    }

    /// <summary>
    /// Collects the hit agents of the model and ties them, and the hit receiver, to this
    /// character.
    /// </summary>
    public override void ProcessComponentInnerRefence()
    {
        base.ProcessComponentInnerRefence();

        mHitedAgentComponents.Clear();
        if (mCharacterRootGameObjectRef != null)
        {
            mHitedAgentComponents.AddRange(mCharacterRootGameObjectRef.GetComponentsInChildren<HitedAgent>(true));
        }
        for (int i = 0; i < mHitedAgentComponents.Count; ++i)
        {
            mHitedAgentComponents[i].Owner = this;
        }
        if (HitedReceiverAgent != null)
        {
            HitedReceiverAgent.mHitedAgentComponents = mHitedAgentComponents;
        }
    }
}
