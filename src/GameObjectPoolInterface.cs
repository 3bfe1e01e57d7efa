/*
 * Base class that the manager and the marker work through. It holds the user count read by
 * PoolIsUsing, the started flag, the last-return and shutdown times and a lock count, and it
 * declares Discard for taking an instance back.
 */
using UnityEngine;

public abstract class GameObjectPoolInterface : iMemoryEventInterface
{
    #region 对象池是否处于使用状态
    public bool PoolIsUsing
    {
        get
        {
            // Any non-zero count, a negative one included, reads as in use.
            return _mPoolUserCount == 0 ? false : true;
        }
    }
    #endregion
    #region 对象池的启动标记
    protected bool mPoolIsStarted = false;
    public bool PoolIsStarted
    {
        get
        {
            return mPoolIsStarted; ;
        }
    }
    #endregion
    #region 对象池使用计数
    public int _mPoolUserCount;
    #endregion    
    #region 最后一次使用时间
    public float _mLastReturnToPoolManagerTime = 0;
    #endregion
    #region 向对象池提交废弃物体的服务.
    public abstract void Discard(GameObject instance, GameObjectPoolIndication _flag);
    #endregion
    #region 对象池关闭时间
    public float _mPoolShutDownTime = 0;
    #endregion

    #region 对象池提供锁定服务
    //业务逻辑....使用锁定保证池子的正常回收和播放流程....在创建和销毁特效时候池子有小风险会被回收
    //业务逻辑....水晶球特殊流程可能会由于强制更换成功玩家构筑而导致池子被强制回收,因此需要锁定保证正常销毁.
    //锁定计数
    protected int LockCount;

    //锁定
    public bool Locked
    {
        get { return LockCount > 0; }
    }
    //锁定池子
    public virtual void LockPool()
    {
        LockCount++;
    }

    //解锁池子
    public virtual void UnlockPool()
    {
        LockCount--;
        // The clamp keeps extra unlocks from pushing the count below zero, so a single LockPool
        // always locks again.
        LockCount = Mathf.Clamp(LockCount, 0, int.MaxValue);
    }

    //实例计数
    public virtual int InstanceCount
    {
        get
        {
            return 0;
        }
    }
    #endregion
}
