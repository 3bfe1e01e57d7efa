/*
 * Keeps one FormationInfo and uses it to place the hero and up to three friends and to pick a
 * shared attack target. InitFormationInfo creates the FormationInfo on first use, moves the Manual
 * and the listed friends onto their dynamic positions and stops their movement. UpdateFormation
 * refreshes the dynamic positions and the attack target inside FormationInfo and then calls the
 * OnUpdateState hook; StartFormation and EndFormation call the OnStartState and OnEndState hooks.
 * The query and move helpers read slot IDs from m_pformationInfo, so InitFormationInfo or a
 * ReFormationInfo override must have set it first. Derived states set the distance fields in their
 * constructors before InitFormationInfo runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class HayFormationStateBase
{
    /// <summary>
    /// Used by both derived states: the fire state issues it as an attack command, and the guard
    /// state locks it on friends 1 and 2.
    /// </summary>
    protected const int m_c_nBackRunSkillId = 2000301;//后退跑技能ID
    /// <summary>
    /// Created by InitFormationInfo, replaced by the ReFormationInfo overrides and set to null by
    /// Clear.
    /// </summary>
    protected FormationInfo m_pformationInfo;
    /// <summary>
    /// Passed to the FormationInfo constructor, so a change only takes effect when a new
    /// FormationInfo is built.
    /// </summary>
    protected float m_fConstOffset = 3.0f;
    /// <summary>
    /// Returned by GetAttackDis; the guard state switches it between 7 and 15.
    /// </summary>
    protected float m_fAttackDis = 3.0f;
    protected float m_fBackRun = 1.5f;
    public HayFormationStateBase()
    {
    }
    public void Clear()
    {
        // The next InitFormationInfo call will build a new FormationInfo from the current
        // m_fConstOffset.
        m_pformationInfo = null;
    }
    public FormationInfo GetFormationInfo()
    {
        return m_pformationInfo;
    }
    /// <summary>
    /// Does nothing here; derived states replace m_pformationInfo with a new one built from their
    /// current offset.
    /// </summary>
    public virtual void ReFormationInfo()
    {
    }
    public void InitFormationInfo()
    {
        // Without a Manual character, no FormationInfo is created and no one is moved.
        if (cCharacterManager.Instance.Manual == null)
        {
            return;
        }
        // An existing FormationInfo is reused, so offset changes made after the first call are not
        // applied here.
        if (m_pformationInfo == null)
        {
            m_pformationInfo = new FormationInfo(m_fConstOffset);
        }
        if (cCharacterManager.Instance.Manual.ID == m_pformationInfo.m_ulHeroId)
        {
            cCharacterManager.Instance.Manual.SetPosition(m_pformationInfo.m_v3DnyHeroPos);
            cCharacterManager.Instance.Manual.TerminateMove_AICommand();
        }
        Dictionary<ulong, cFriendController> dicSMFall0 = cCharacterManager.GetFriendCharacterDic();
        // Every friend has its movement terminated, even friends that hold no slot. If one ID
        // matches several slots, the last matching position is used.
        foreach (ulong data in dicSMFall0.Keys)
        {
            iCharacterControllerBaseInterface fm = dicSMFall0[data];
            if (fm.ID == m_pformationInfo.m_ulHeroId)
            {
                fm.SetPosition(m_pformationInfo.m_v3DnyHeroPos);
            }
            if (fm.ID == m_pformationInfo.m_uiFriendId1)
            {
                fm.SetPosition(m_pformationInfo.m_v3DnyFriendPos1);
            }
            if (fm.ID == m_pformationInfo.m_uiFriendId2)
            {
                fm.SetPosition(m_pformationInfo.m_v3DnyFriendPos2);
            }
            if (fm.ID == m_pformationInfo.m_uiFriendId3)
            {
                fm.SetPosition(m_pformationInfo.m_v3DnyFriendPos3);
            }
            fm.TerminateMove_AICommand();
        }
    }
    public float GetAttackDis()
    {
        return m_fAttackDis;
    }
    //////////////////////////////////////////////////////////
    /// 攻击目标 -- 集火, 控制
    public bool GetAttackTarget(out ulong AttackTargetId)
    {
        // With no formation, the out value is 0 and the result is false.
        if (m_pformationInfo == null)
        {
            AttackTargetId = 0;
            return false;
        }

        AttackTargetId = m_pformationInfo.GetAttackTarget();
        // Both 0 and ErrorUniqueCharacterID mean there is no target. The out value still holds the
        // raw ID in either case.
        if (0 != AttackTargetId && cCharacterManager.ErrorUniqueCharacterID != AttackTargetId)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Matches by template ID, not by instance ID. Only the friend1, friend2 and hero slots are
    /// checked, and each must be in the friend dictionary and alive.
    /// </summary>
    public bool IsFirendByTampletId(ulong ulFriendId)
    {
        Dictionary<ulong, cFriendController> dicSMFall0 = cCharacterManager.GetFriendCharacterDic();
        if (dicSMFall0.ContainsKey(m_pformationInfo.m_uiFriendId1) &&
            dicSMFall0[m_pformationInfo.m_uiFriendId1].Config.mCharacterTemplateID == ulFriendId &&
            !dicSMFall0[m_pformationInfo.m_uiFriendId1].IsDead)
        {
            return true;
        }
        if (dicSMFall0.ContainsKey(m_pformationInfo.m_uiFriendId2) &&
            dicSMFall0[m_pformationInfo.m_uiFriendId2].Config.mCharacterTemplateID == ulFriendId &&
            !dicSMFall0[m_pformationInfo.m_uiFriendId2].IsDead)
        {
            return true;
        }
        if (dicSMFall0.ContainsKey(m_pformationInfo.m_ulHeroId) &&
            dicSMFall0[m_pformationInfo.m_ulHeroId].Config.mCharacterTemplateID == ulFriendId &&
            !dicSMFall0[m_pformationInfo.m_ulHeroId].IsDead)
        {
            return true;
        }
        return false;
    }
    public bool IsFirend(ulong ulFriendId)
    {
        // Compares instance IDs only, with no check that the character is present or alive; slot
        // friend3 is not included.
        if (m_pformationInfo.m_uiFriendId1 == ulFriendId || m_pformationInfo.m_uiFriendId2 == ulFriendId || m_pformationInfo.m_ulHeroId == ulFriendId)
        {
            return true;
        }
        return false;
    }
    //////////////////////////////////////////////////////////
    /// 武将方位
    public bool IsReMoveDnyPosFinsh()
    {
        // While the Manual is moving, the result is false. Otherwise each living friend in slots 1
        // to 3 counts as done when it is idle and within 1.0 unit of its nav-projected slot. A
        // friend that is farther away is sent there in battle scenes, and it counts as not done
        // only if it is not idle when checked after the order. Dead friends and friends without a
        // slot are ignored.
        if (cCharacterManager.Instance.Manual.IsMove)
        {
            return false;
        }

        bool bIsTrue = true;
        Dictionary<ulong, cFriendController> dicSMFall0 = cCharacterManager.GetFriendCharacterDic();
        foreach (ulong data in dicSMFall0.Keys)
        {
            iCharacterControllerBaseInterface fm = dicSMFall0[data];
            Vector3 v3DnyPos = Vector3.zero;
            bool bIsFind = false;
            if (fm.ID == m_pformationInfo.m_uiFriendId1)
            {
                v3DnyPos = GetValidPos(m_pformationInfo.m_v3DnyFriendPos1);
                bIsFind = true;
            }
            if (fm.ID == m_pformationInfo.m_uiFriendId2)
            {
                v3DnyPos = GetValidPos(m_pformationInfo.m_v3DnyFriendPos2);
                bIsFind = true;
            }
            if (fm.ID == m_pformationInfo.m_uiFriendId3)
            {
                v3DnyPos = GetValidPos(m_pformationInfo.m_v3DnyFriendPos3);
                bIsFind = true;
            }
            if (bIsFind && !fm.IsDead)
            {
                // The height is copied from the friend, so the 1.0 distance measures only
                // horizontal offset; GetValidPos returns the nav height.
                v3DnyPos.y = fm.RootPosition.y;
                if (Vector3.Distance(fm.RootPosition, v3DnyPos) <= 1.0f && fm.IDLE)
                {
                    if (bIsTrue)
                    {
                        bIsTrue = true;
                    }
                }
                else
                {
                    // Move orders are only issued in the space-battle scene type; elsewhere the
                    // idle check alone decides the result.
                    if (GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetSenceType() == (int)(EN_SENCETYPE.EN_SPACE_BATTLE))
                    {
                        fm.MoveTo_Unity_ManualCommand(v3DnyPos);
                    }
                    if (fm.IDLE)
                    {
                        if (bIsTrue)
                        {
                            bIsTrue = true;
                        }
                    }
                    else
                    {
                        if (bIsTrue)
                        {
                            bIsTrue = false;
                        }
                    }
                }
            }
        }
        return bIsTrue;
    }
    /// <summary>
    /// Returns the nav-projected slot for the given friend. If that friend is not the Manual and
    /// the Manual stands within 0.7 of the slot, it returns a point 1.2 beyond the Manual, on the
    /// far side from the friend. For example, with the friend at (0,0,0) and the Manual at (2,0,0),
    /// the direction is (1,0,0) and the target is (3.2,0,0).
    /// </summary>
    public Vector3 GetValidFriendMoveDnyPos(ulong ulCharacterId)
    {
        // The result stays Vector3.zero when the ID matches no slot, or when the friend cannot be
        // found while the Manual is blocking the slot.
        Vector3 v3Pos = Vector3.zero;
        Vector3 v3Pos1 = Vector3.zero;
        Vector3 v3Pos2 = Vector3.zero;
        Vector3 v3Pos3 = Vector3.zero;
        v3Pos1 = GetValidPos(m_pformationInfo.m_v3DnyFriendPos1);
        v3Pos2 = GetValidPos(m_pformationInfo.m_v3DnyFriendPos2);
        v3Pos3 = GetValidPos(m_pformationInfo.m_v3DnyFriendPos3);
        if (ulCharacterId == m_pformationInfo.m_uiFriendId1)
        {
            if (ulCharacterId != cCharacterManager.Instance.Manual.ID)
            {
                float fDistance = Vector3.Distance(cCharacterManager.Instance.Manual.RootPosition, v3Pos1);
                if (fDistance <= 0.7f)
                {
                    iCharacterControllerBaseInterface temp = cCharacterManager.Instance.GetCharacterInAllGroup(m_pformationInfo.m_uiFriendId1);
                    if (temp != null)
                    {
                        v3Pos = temp.RootPosition;
                        // Flattening to the Manual's height keeps the push direction horizontal.
                        v3Pos.y = cCharacterManager.Instance.Manual.RootPosition.y;
                        Vector3 Direc = (cCharacterManager.Instance.Manual.RootPosition - v3Pos);
                        Direc = Vector3.Normalize(Direc);
                        v3Pos = cCharacterManager.Instance.Manual.RootPosition + Direc * 1.2f;
                        v3Pos = GetValidPos(v3Pos);
                        // If the projected point still lands within 0.7 of the Manual, the friend
                        // keeps its current position rather than crowding the Manual.
                        if (Vector3.Distance(v3Pos, cCharacterManager.Instance.Manual.RootPosition) <= 0.7f)
                        {
                            v3Pos = temp.RootPosition;
                        }
                    }
                }
                else
                {
                    v3Pos = v3Pos1;
                }
            }
            else
            {
                v3Pos = v3Pos1;
            }
            
        }
        else if (ulCharacterId == m_pformationInfo.m_uiFriendId2)
        {
            if (ulCharacterId != cCharacterManager.Instance.Manual.ID)
            {
                float fDistance = Vector3.Distance(cCharacterManager.Instance.Manual.RootPosition, v3Pos2);
                if (fDistance <= 0.7f)
                {
                    iCharacterControllerBaseInterface fm = cCharacterManager.Instance.GetCharacterInAllGroup(m_pformationInfo.m_uiFriendId2);
                    if (fm != null)
                    {
                        v3Pos = fm.RootPosition;
                        v3Pos.y = cCharacterManager.Instance.Manual.RootPosition.y;
                        Vector3 Direc = (cCharacterManager.Instance.Manual.RootPosition - v3Pos);
                        Direc = Vector3.Normalize(Direc);
                        v3Pos = cCharacterManager.Instance.Manual.RootPosition + Direc * 1.2f;
                        v3Pos = GetValidPos(v3Pos);
                        if (Vector3.Distance(v3Pos, cCharacterManager.Instance.Manual.RootPosition) <= 0.7f)
                        {
                            v3Pos = fm.RootPosition;
                        }
                    }
                }
                else
                {
                    v3Pos = v3Pos2;
                }
            }
            else
            {
                v3Pos = v3Pos2;
            }
        }
        else if (ulCharacterId == m_pformationInfo.m_uiFriendId3)
        {
            if (ulCharacterId != cCharacterManager.Instance.Manual.ID)
            {
                float fDistance = Vector3.Distance(cCharacterManager.Instance.Manual.RootPosition, v3Pos3);
                if (fDistance <= 0.7f)
                {
                    iCharacterControllerBaseInterface fm = cCharacterManager.Instance.GetCharacterInAllGroup(m_pformationInfo.m_uiFriendId3);
                    if (fm != null)
                    {
                        v3Pos = fm.RootPosition;
                        v3Pos.y = cCharacterManager.Instance.Manual.RootPosition.y;
                        Vector3 Direc = (cCharacterManager.Instance.Manual.RootPosition - v3Pos);
                        Direc = Vector3.Normalize(Direc);
                        v3Pos = cCharacterManager.Instance.Manual.RootPosition + Direc * 1.2f;
                        v3Pos = GetValidPos(v3Pos);
                        if (Vector3.Distance(v3Pos, cCharacterManager.Instance.Manual.RootPosition) <= 0.7f)
                        {
                            v3Pos = fm.RootPosition;
                        }
                    }
                }
                else
                {
                    v3Pos = v3Pos3;
                }
            }
            else
            {
                v3Pos = v3Pos3;
            }
        }
        return v3Pos;
    }
    /// <summary>
    /// Lifts the point to height 1000 and casts a ray straight down onto the navigation data. If
    /// there is no hit, the lifted input is returned; for example, (5,0.3,7) comes back as
    /// (5,1000,7).
    /// </summary>
    Vector3 GetValidPos(Vector3 V3Pos)
    {
        V3Pos.y = 1000.0f;
        Ray nRay = new Ray(V3Pos, new Vector3(0, -1, 0));
        Vector3 CollidePoint = NavigationCommon.GetValidNavPosition(nRay);
        if (CollidePoint != SectionCell.ERRORPOSITIONVEC3)
        {
            return CollidePoint;
        }
        return V3Pos;
    }
    //////////////////////////////////////////////////////////
    /// 状态机状态函数
    public void StartFormation()
    {
        OnStartState();
    }
    public void UpdateFormation(bool bFouce = false)
    {
        // Does nothing until a formation exists. The positions and target are refreshed before the
        // hook, so OnUpdateState sees current data.
        if (m_pformationInfo != null)
        {
            m_pformationInfo.UpdateDnyPos(true);
            m_pformationInfo.UpdateAttackTargert();
            OnUpdateState();
        }
    }
    public void EndFormation()
    {
        OnEndState();
    }
    protected virtual void OnStartState()
    {
        Vector3 foward = cCharacterManager.Instance.Manual.Root.transform.forward;
    }
    protected virtual void OnUpdateState()
    {
    }
    protected virtual void OnEndState()
    {
    }
}
