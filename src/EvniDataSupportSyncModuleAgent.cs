/*
 * Per-character agent that holds the locked attack target and the NPC or flag to walk to. It
 * forwards each lifecycle call to an optional executor after updating its own state.
 * BindToCharacter resets everything, while UnbindCharacter, Deactived and Dead clear only the
 * locked target, so NPCID, IsNPC and the reached flag survive them. Destory passes the call on,
 * then drops the executor reference before the base cleanup.
 */
using UnityEngine;

/// <summary>
/// 角色环境数据同步代理：保存角色锁定的攻击目标与要走向的NPC（或地点标记），供技能与状态机读取
/// </summary>
public class EvniDataSupportSyncModuleAgent : iAgentBaseInterface
{
    public iEvniDataSupportSyncExecutorInterface miEvniDataSupportSyncExecutorInterfaceRef;

    /// <summary>
    /// 要走向的NPC（IsNPC 为 false 时是地点标记）的编号
    /// </summary>
    public ulong NPCID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// NPCID 是否为NPC
    /// </summary>
    public bool IsNPC = false;

    /// <summary>
    /// mNPCReached is set only by ReachNPCPosition and cleared only by BindToCharacter; changing
    /// NPCID does not reset it.
    /// </summary>
    private bool mNPCReached = false;
    private ulong mLockedAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// Executor and the public field are the same reference; null is allowed and makes every
    /// forward a no-op.
    /// </summary>
    public iEvniDataSupportSyncExecutorInterface Executor
    {
        get { return miEvniDataSupportSyncExecutorInterfaceRef; }
        set { miEvniDataSupportSyncExecutorInterfaceRef = value; }
    }

    /// <summary>
    /// True once the character has reached the NPC (or flag) in NPCID.
    /// </summary>
    public bool NPCReached
    {
        get { return mNPCReached; }
    }

    public void ReachNPCPosition()
    {
        mNPCReached = true;
    }

    public ulong GetLockedAttackTargetID()
    {
        return mLockedAttackTargetID;
    }

    /// <summary>
    /// No check is made here; ErrorUniqueCharacterID stands for no target, as every reset writes
    /// it.
    /// </summary>
    public void SetLockedAttackTargetID(ulong _targetID)
    {
        mLockedAttackTargetID = _targetID;
    }

    public override void BindToCharacter()
    {
        NPCID = cCharacterManager.ErrorUniqueCharacterID;
        IsNPC = false;
        mNPCReached = false;
        mLockedAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;
        // Own state is reset first, so the agent is already cleared when the executor's
        // BindToCharacter runs.
        if (miEvniDataSupportSyncExecutorInterfaceRef != null)
        {
            miEvniDataSupportSyncExecutorInterfaceRef.BindToCharacter();
        }
    }

    public override void UnbindCharacter()
    {
        mLockedAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;
        if (miEvniDataSupportSyncExecutorInterfaceRef != null)
        {
            miEvniDataSupportSyncExecutorInterfaceRef.UnbindCharacter();
        }
    }

    public override void Actived()
    {
        if (miEvniDataSupportSyncExecutorInterfaceRef != null)
        {
            miEvniDataSupportSyncExecutorInterfaceRef.Actived();
        }
    }

    public override void Deactived()
    {
        mLockedAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;
        if (miEvniDataSupportSyncExecutorInterfaceRef != null)
        {
            miEvniDataSupportSyncExecutorInterfaceRef.Deactived();
        }
    }

    public override void Dead()
    {
        mLockedAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;
        if (miEvniDataSupportSyncExecutorInterfaceRef != null)
        {
            miEvniDataSupportSyncExecutorInterfaceRef.Dead();
        }
    }

    public override void Destory()
    {
        if (miEvniDataSupportSyncExecutorInterfaceRef != null)
        {
            miEvniDataSupportSyncExecutorInterfaceRef.Destory();
        }
        miEvniDataSupportSyncExecutorInterfaceRef = null;
        base.Destory();
    }
}
