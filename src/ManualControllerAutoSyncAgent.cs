/*
 * Runs in LateUpdate while bound to a character ID and does two independent jobs, each with its
 * own switch. The first copies the manual character's root position onto the owner's root. The
 * second sends the owner's root position through SyncLocalPosition every SyncInterval seconds.
 * BindToCharacter and UnbindCharacter turn both switches off, so StartSync or StartSyncManualRoot
 * has to be called after binding.
 */
using UnityEngine;

/// <summary>
/// 手动角色的自动同步：同步开启时按间隔把角色位置同步出去；跟随开启时把角色根节点放到手动角色的位置
/// </summary>
public class ManualControllerAutoSyncAgent : MonoBehaviour
{
    /// <summary>
    /// 位置同步间隔（秒）
    /// </summary>
    public float SyncInterval = 0.2f;

    public iCharacterControllerBaseInterface Owner;

    /// <summary>
    /// ErrorUniqueCharacterID means unbound, and LateUpdate does nothing while this holds it.
    /// </summary>
    private ulong mBindID = cCharacterManager.ErrorUniqueCharacterID;
    private bool mSync = false;
    private bool mSyncManualRoot = false;
    private float mNextSyncTime = 0f;

    public void BindToCharacter(ulong _id)
    {
        mBindID = _id;
        mSync = false;
        mSyncManualRoot = false;
    }

    public void UnbindCharacter()
    {
        mBindID = cCharacterManager.ErrorUniqueCharacterID;
        mSync = false;
        mSyncManualRoot = false;
    }

    public void StartSync()
    {
        mSync = true;
        // Setting the next time to now makes the first sync happen on the next LateUpdate rather
        // than one interval later.
        mNextSyncTime = Time.time;
    }

    public void StopSync()
    {
        mSync = false;
    }

    public void StartSyncManualRoot()
    {
        mSyncManualRoot = true;
    }

    public void StopSyncManualRoot()
    {
        mSyncManualRoot = false;
    }

    void LateUpdate()
    {
        if (Owner == null || mBindID == cCharacterManager.ErrorUniqueCharacterID || Owner.Root == null)
        {
            return;
        }
        // Following runs before syncing, so a sync in the same frame sends the position just
        // copied from the manual character.
        if (mSyncManualRoot)
        {
            iCharacterControllerBaseInterface _manual = cCharacterManager.Instance.Manual;
            // Skipped when the owner is itself the manual character or the manual character has no
            // root.
            if (_manual != null && _manual != Owner && _manual.Root != null)
            {
                Owner.Root.transform.position = _manual.Root.transform.position;
            }
        }
        if (mSync && Time.time >= mNextSyncTime)
        {
            // The next time counts from this frame. With an interval of 0.2 and a frame at 1.05,
            // the next sync is at or after 1.25; an interval of zero or less syncs every frame.
            mNextSyncTime = Time.time + SyncInterval;
            Owner.SyncLocalPosition(Owner.RootPosition);
        }
    }
}
