/*
 * Guard formation state. ResetValue picks the distances from m_bIsBackNoSkillNoTarget: attack 7
 * and back-run 2 while guard is open, 15 and 5 once it is closed, with offset 1.5 in both cases.
 * On start, friends 1 and 2 get the back-run skill locked and their AI forced to think, and then
 * the guard is opened. Under auto play, OpenGuardState and OpenGuardHeroState close their guard
 * instead. The hero flag is toggled the same way, but it does not change any distance.
 */
using UnityEngine;

public class HayFormationStateGuardBehave : HayFormationStateBase
{
    ////////////////////////////////////////////////////////////////
    // 变量成员

    const float m_c_fResetTime = 3.0f;
    /// <summary>
    /// Cleared on every start; not changed elsewhere in the shown code.
    /// </summary>
    bool m_bIsBack1 = false;
    bool m_bIsBack2 = false;
    /// <summary>
    /// Starts true, so the constructor's ResetValue picks the attack 7 / back-run 2 profile.
    /// </summary>
    bool m_bIsBackNoSkillNoTarget = true;
    bool m_bIsBackHeroNoSkillNoTarget = true;

    float m_fResetBackHeroNoSkillNoTargetTime = 0;

    public HayFormationStateGuardBehave()
    {
        // ResetValue must run before InitFormationInfo so the FormationInfo is built with this
        // state's offset.
        ResetValue();
        InitFormationInfo();
    }
    private void ResetValue()
    {
        if (m_bIsBackNoSkillNoTarget)
        {
            m_fConstOffset = 1.5f; //3更加分散武将 1.5 更加集中
            m_fAttackDis = 7.0f;
            m_fBackRun = 2.0f;
        }
        else
        {
            m_fConstOffset = 1.5f;
            m_fAttackDis = 15.0f;
            m_fBackRun = 5.0f;
        }
    }
    //////////////////////////////////////////////////////////
    /// 状态机状态函数
    protected override void OnStartState()
    {
        m_bIsBack1 = false;
        m_bIsBack2 = false;
        // Passes false here, while UpdateFormation passes true.
        GetFormationInfo().UpdateDnyPos(false);
        // An ID of 0 means the slot is empty.
        if (GetFormationInfo().m_uiFriendId1 != 0)
        {
            iCharacterControllerBaseInterface temp = cCharacterManager.Instance.GetFriendCharacter(GetFormationInfo().m_uiFriendId1);
            if (temp != null && temp.AI != null)
            {
                // The lock is what the fire state's OnUpdateState waits on; a friend stays "not
                // finished" while it is locked.
                temp.LockManualSkill(m_c_nBackRunSkillId);
                temp.ExecManualCommand = true;
                temp.AI.ForceThink(true);
            }            
        }
        if (GetFormationInfo().m_uiFriendId2 != 0)
        {
            iCharacterControllerBaseInterface temp = cCharacterManager.Instance.GetFriendCharacter(GetFormationInfo().m_uiFriendId2);
            if (temp != null && temp.AI != null)
            {
                temp.LockManualSkill(m_c_nBackRunSkillId);
                temp.ExecManualCommand = true;
                temp.AI.ForceThink(true);
            }
        }
        OpenGuardState();
    }
    public override void ReFormationInfo()
    {
        m_pformationInfo = new FormationInfo(m_fConstOffset);
    }
    public void OpenGuardState()
    {
        // The forced update runs before the flag changes, so it still uses the previous distances.
        UpdateFormation(true);

        if (!ManualAutoPlayModuleManager.AutoPlay)
        {
            m_bIsBackNoSkillNoTarget = true;
            ResetValue();
        }
        else
        {
            // Auto play turns the guard off instead of on.
            CloseGuardState();
        }
    }
    public bool IsOpenGuardState()
    {
        return m_bIsBackNoSkillNoTarget;
    }
    public void CloseGuardState()
    {
        UpdateFormation(true);
        // Only switches when the guard is open, so repeated calls do not re-run ResetValue.
        if (IsOpenGuardState())
        {
            m_bIsBackNoSkillNoTarget = false;
            ResetValue();
        }
    }
    public bool IsOpenGuardHeroState()
    {
        return m_bIsBackHeroNoSkillNoTarget;
    }
    public void OpenGuardHeroState()
    {
        // Mirrors OpenGuardState for the hero flag but leaves the distances unchanged.
        if (!ManualAutoPlayModuleManager.AutoPlay)
        {
            m_bIsBackHeroNoSkillNoTarget = true;
        }
        else
        {
            CloseGuardHeroState();
        }
    }
    public void CloseGuardHeroState()
    {
        if (IsOpenGuardHeroState())
        {
            m_bIsBackHeroNoSkillNoTarget = false;
        }
    }
}
