/*
 * Focus-fire formation state. On start it looks up the formation's attack target; if there is
 * none, it switches the battle back to guard. If there is one, it records the target, rearranges
 * the dynamic positions around that enemy, and makes friends 1 and 2 whose AI is running drop
 * their current actions, use the back-run skill and take the target. Each update waits until
 * neither friend is still locked on that skill. It then returns to guard if the target is gone or
 * has changed.
 */
using UnityEngine;

public class HayFormationStateFireBehave : HayFormationStateBase
{
    /// <summary>
    /// Target recorded at start and compared against the current target on each update.
    /// </summary>
    ulong   m_ulAttackTargerId;
    /// <summary>
    /// Cleared on the first update and restored by OnEndState.
    /// </summary>
    bool m_bIsFirstEnter = true;
    public HayFormationStateFireBehave()
    {
        // Must be set before InitFormationInfo, which builds the FormationInfo from this offset.
        m_fConstOffset = 1.5f;
        InitFormationInfo();
    }
    protected override void OnStartState()
    {
        ulong ulAttackTargerId = 0;
        // This is also false when there is no FormationInfo, which leads to the guard fallback
        // below.
        if (GetAttackTarget(out ulAttackTargerId))
        {
            m_ulAttackTargerId = ulAttackTargerId;
            HayDebug.Log("切换到该集火!");
            iCharacterControllerBaseInterface enemy = cCharacterManager.Instance.GetEnemyCharacter(ulAttackTargerId);
            if (enemy != null)
            {
                // Positions are only rearranged when the enemy is found; the friends are commanded
                // either way.
                GetFormationInfo().UPdateDnyPosByFirePos(enemy.RootPosition);
            }
            iCharacterControllerBaseInterface temp = cCharacterManager.Instance.GetFriendCharacter(GetFormationInfo().m_uiFriendId1);
            // Only friends whose AI is executing are redirected; the others keep what they were
            // doing.
            if (temp != null && temp.AI != null && temp.AI.ExecAI)
            {
                temp.TerminateMove_AICommand();
                // Movement, skills, buffs and sequence actions are stopped before the back-run
                // attack, so nothing left over overrides it.
                if (null != temp.SkillExecModule)
                {
                    temp.SkillExecModule.StopAllSkill();
                }
                if (null != temp.HitedReceiverAgent)
                {
                    temp.HitedReceiverAgent.StopAllBuff();
                }
                if (null != temp.AnimationModuleAgent)
                {
                    temp.AnimationModuleAgent.StopSequenceActionManual(false);
                }
                // The back-run skill is issued first, and ManualTarget is then set to the focus
                // target.
                temp.Inner_Attack_AICommand(m_c_nBackRunSkillId);
                temp.ManualTarget = ulAttackTargerId;
            }
            // Same sequence for friend 2.
            temp = cCharacterManager.Instance.GetFriendCharacter(GetFormationInfo().m_uiFriendId2);
            if (temp != null && temp.AI != null && temp.AI.ExecAI)
            {
                temp.TerminateMove_AICommand();
                if (null != temp.SkillExecModule)
                {
                    temp.SkillExecModule.StopAllSkill();
                }
                if (null != temp.HitedReceiverAgent)
                {
                    temp.HitedReceiverAgent.StopAllBuff();
                }
                if (null != temp.AnimationModuleAgent)
                {
                    temp.AnimationModuleAgent.StopSequenceActionManual(false);
                }
                temp.Inner_Attack_AICommand(m_c_nBackRunSkillId);
                temp.ManualTarget = ulAttackTargerId;
            }
        }
        else
        {
            // No target: fall back to the guard formation.
            SpaceBattleProgress battleProgress = GameWorld.Instance.Scene.GetBattleProgress();
            if (battleProgress != null)
            {
                battleProgress.ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);
            }
        }
    }
    protected override void OnUpdateState()
    {
        if (m_bIsFirstEnter)
        {
            m_bIsFirstEnter = false;
        }
        // Each friend that is still locked on the back-run skill clears isFinish, so the branch
        // below the checks runs only once both friends are done.
        bool isFinish = true;
        // A friend that is missing leaves isFinish unchanged.
        iCharacterControllerBaseInterface temp = cCharacterManager.Instance.GetFriendCharacter(GetFormationInfo().m_uiFriendId1);
        if (temp != null)
        {
            if (!temp.IsLockedManualSkill(m_c_nBackRunSkillId))
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        temp = cCharacterManager.Instance.GetFriendCharacter(GetFormationInfo().m_uiFriendId2);
        if (temp != null)
        {
            // This includes friend 1's result. For example, if friend 1 is locked and friend 2 is
            // free, isFinish stays false.
            if (!temp.IsLockedManualSkill(m_c_nBackRunSkillId) && isFinish)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (isFinish)
        {
            ulong ulAttackTargerId = 0;
            if (!GetAttackTarget(out ulAttackTargerId))
            {
                // The target is gone, so return to guard.
                SpaceBattleProgress battleProgress = GameWorld.Instance.Scene.GetBattleProgress();
                if (battleProgress != null)
                {
                    battleProgress.ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);
                }
            }
            else
            {
                if (m_ulAttackTargerId != ulAttackTargerId)    // 目标变了
                {
                    SpaceBattleProgress battleProgress = GameWorld.Instance.Scene.GetBattleProgress();
                    if (battleProgress != null)
                    {
                        battleProgress.ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);
                    }
                }
            }
        }
    }
    protected override void OnEndState()
    {
        m_bIsFirstEnter = true;
    }
    public override void ReFormationInfo()
    {
        // Discards the old formation and builds a new one from the current offset.
        m_pformationInfo = new FormationInfo(m_fConstOffset);
    }
}
