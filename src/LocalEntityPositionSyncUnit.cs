using UnityEngine;

/// <summary>
/// 本地实体位置同步单元：记录本地控制的实体最后同步出去的位置和时间；离上次同步足够远或被强制时才更新
/// </summary>
public class LocalEntityPositionSyncUnit
{
    /// <summary>
    /// 移动超过此距离才再次同步
    /// </summary>
    public static readonly float SyncMinDistance = 0.5f;
    /// <summary>
    /// 超过此时间未同步时，下一次检查会重新同步最后的位置
    /// </summary>
    public static readonly float SyncCheckInterval = 1.0f;

    /// <summary>
    /// 绑定的实体
    /// </summary>
    public ulong BindID = cCharacterManager.ErrorUniqueCharacterID;

    private ulong mLastSyncID = cCharacterManager.ErrorUniqueCharacterID;
    private Vector3 mLastSyncPosition;
    private Vector3 mPendingPosition;
    private bool mHasPending = false;
    private float mLastSyncTime = float.MinValue;

    public static void Discard(LocalEntityPositionSyncUnit _unit)
    {
        if (_unit == null)
        {
            return;
        }
        _unit.BindID = cCharacterManager.ErrorUniqueCharacterID;
        _unit.mLastSyncID = cCharacterManager.ErrorUniqueCharacterID;
        _unit.mHasPending = false;
        _unit.mLastSyncTime = float.MinValue;
    }

    public void ForceSyncLocalPosition(ulong _id, Vector3 _position)
    {
        mLastSyncID = _id;
        mLastSyncPosition = _position;
        mLastSyncTime = Time.time;
        mHasPending = false;
    }

    /// <summary>
    /// Small moves are held back until the entity has moved far enough from the last synced spot.
    /// </summary>
    public void SyncLocalPosition(ulong _id, Vector3 _position)
    {
        if (_id != mLastSyncID || Vector3.Distance(_position, mLastSyncPosition) >= SyncMinDistance)
        {
            ForceSyncLocalPosition(_id, _position);
            return;
        }
        mPendingPosition = _position;
        mHasPending = true;
    }

    /// <summary>
    /// Sends a held-back position once the sync interval has passed.
    /// </summary>
    public void LastSyncLocalPositionCheckUpdate()
    {
        if (mHasPending && Time.time - mLastSyncTime >= SyncCheckInterval)
        {
            ForceSyncLocalPosition(mLastSyncID, mPendingPosition);
        }
    }
}
