/// <summary>
/// 资源缓存单元。
/// </summary>
using UnityEngine;
using System;

/// <summary>
/// Tracks one cached resource, keyed by type and name, with two flags and a last-use timestamp.
/// MarkCache must come before Lock. Lock locks the matching GameObjectPoolManager pool only when
/// that pool exists and is not already locked, and Unlock releases only a lock this unit took. Idle
/// time runs from the last MarkUsed call, measured in real time since startup, and CompareByNewest
/// orders units by it.
/// </summary>
public class ResMemoryCacheUnit
{
    // 标记缓存标记位。
    private bool AssetMarkCache = false;
    // 标记对象池锁定标记位。
    private bool AssetPoolLocked = false;

    // 资源类型。
    public ResType AssetType = ResType.T_UnkownType;
    // 资源名字。
    public string AssetName = string.Empty;

    // 资源最后活跃时长与标记时间。
    private float AssetLastUseTime = float.MinValue;

    // 构建资源缓存单元。
    public ResMemoryCacheUnit()
    { }

    // 记录资源最后使用时间。
    public void MarkUsed()
    {
        AssetLastUseTime = TimeMark;
    }

    // 资源没有活跃时间。
    public float UnuseTimeLenght
    {
        get
        {
            // Before any MarkUsed call the last-use time is float.MinValue, so the result is huge
            // and a never-used unit counts as the idlest.
            return Time.realtimeSinceStartup - AssetLastUseTime;
        }
    }

    // 资源是否准备被缓存了。
    public bool IsMarkCache
    {
        get
        {
            return AssetMarkCache;
        }
    }

    // 资源是否已经被缓存了。
    public bool IsLocked
    {
        get
        {
            return AssetPoolLocked;
        }
    }

    // 资源加入缓存。
    public void MarkCache()
    {
        if (AssetMarkCache)
            return;
        // 标记为缓存了。
        AssetMarkCache = true;
    }

    // 不再缓存该资源。
    public void MarkUncache()
    {
        if (!AssetMarkCache)
            return;
        // 标记资源不需要缓存。
        AssetMarkCache = false;
    }

    // 资源对象池锁定。
    public void Lock()
    {
        if (AssetPoolLocked)
            return;
        if (AssetType == ResType.T_UnkownType)
            return;
        if (!AssetMarkCache)
            return;
        if (string.IsNullOrEmpty(AssetName))
            return;

        // 只有存在对象池资源的才进行缓存。
        if (GameObjectPoolManager.Instance.VerifyPool(
            AssetName, AssetType)){
            // If the pool is already locked by another holder, the flag stays false, so this
            // unit's Unlock will not release that lock.
            if (GameObjectPoolManager.Instance.PoolIsLocked(
                    AssetName, AssetType))
                return;
            GameObjectPoolManager.Instance.LockPool(
                AssetName, AssetType);
            // 标记路径对象池锁定。
            AssetPoolLocked = true;
        }
    }

    // 解锁定.
    public void Unlock()
    {
        if (AssetPoolLocked == false)
            return;
        if (AssetType == ResType.T_UnkownType)
            return;
        if (string.IsNullOrEmpty(AssetName))
            return;

        // 只解锁存在对象池资源的情况。
        if(GameObjectPoolManager.Instance.VerifyPool(
            AssetName, AssetType)){
                // The flag below is cleared even when the pool no longer exists, so a later Lock
                // can try again.
                GameObjectPoolManager.Instance.UnlockPool(
                    AssetName, AssetType);
        }
        // 标记路径对象池解锁定。
        AssetPoolLocked = false;
    }

    // 基准资源标记时间。
    public static float TimeMark {
        get {
            return Time.realtimeSinceStartup;
        }
    }
    // 按最近返回的比较函数。
    public static int CompareByNewest(
        ResMemoryCacheUnit _x, ResMemoryCacheUnit _y) {
        // Sorts ascending by idle time, so the most recently used unit comes first: idle 2s
        // against 10s gives -1, placing the 2s unit ahead.
        return _x.UnuseTimeLenght.CompareTo(_y.UnuseTimeLenght);
    }
}
