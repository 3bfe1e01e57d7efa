/*
 * A trigger component that, while enabled and bound to a skill context, passes every collider it
 * enters to the skill executor's AttackTarget, together with the bound context id and itself. It
 * can also carry a pin to one character through SetHitSpecialID, and disabling the component drops
 * that pin.
 */
using UnityEngine;

/// <summary>
/// 近战武器攻击代理：挂在武器判定体上；开启后碰到受击点时交给技能执行器结算攻击
/// </summary>
public class AttackAgent : MonoBehaviour
{
    public iCharacterControllerBaseInterface Owner;
    public SkillExecModuleAgent mSkillExecModuleAgentRef;

    /// <summary>
    /// 武器在角色上的编号
    /// </summary>
    public int mAttackAgentInnerID = 0;
    /// <summary>
    /// 攻击代理的全局唯一编号
    /// </summary>
    public int mStaticCharacterAttackAgentUniqueID = 0;
    /// <summary>
    /// 当前绑定的技能上下文唯一编号
    /// </summary>
    public int mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
    /// <summary>
    /// 本次开启分配的攻击对象唯一编号
    /// </summary>
    public int mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;

    private bool mEnableHitSpecialID = false;
    private ulong mSpecialID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// 只命中指定角色
    /// </summary>
    public bool EnableHitSpecialID
    {
        get { return mEnableHitSpecialID; }
    }

    public ulong SpecialID
    {
        get { return mSpecialID; }
    }

    public void SetHitSpecialID(ulong _characterID)
    {
        mSpecialID = _characterID;
        // Passing ErrorUniqueCharacterID switches the pin off instead of pinning that id.
        mEnableHitSpecialID = _characterID != cCharacterManager.ErrorUniqueCharacterID;
    }

    /// <summary>
    /// Switching the weapon off also drops its target pin.
    /// </summary>
    void OnDisable()
    {
        mEnableHitSpecialID = false;
        mSpecialID = cCharacterManager.ErrorUniqueCharacterID;
    }

    void OnTriggerEnter(Collider other)
    {
        // Unity still delivers trigger messages to a disabled component, so enabled is checked
        // here explicitly.
        if (!enabled || Owner == null || mSkillExecModuleAgentRef == null || mSkillExecModuleAgentRef.Executor == null)
        {
            return;
        }
        // int.MinValue means no skill context is bound, so contacts made before binding are
        // ignored.
        if (mBundingGlobalSkillControllerContextUniqueID == int.MinValue)
        {
            return;
        }
        mSkillExecModuleAgentRef.Executor.AttackTarget(other, mBundingGlobalSkillControllerContextUniqueID, this);
    }
}
