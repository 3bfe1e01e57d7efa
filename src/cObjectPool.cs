/*
 * A generic pool of plain managed objects of type T, created with new() and initialised using the
 * first instance as a template. StartPool fills the pool with the initial count. GetObject pops
 * from an array used as a stack and grows the pool by the increase size when it is empty, and
 * Discard resets an object and pushes it back. ShutdownPool and ClearPool destroy objects only
 * when none are out. The base class's helper calls AutoFree periodically to trim idle growth back
 * toward the initial size.
 */
using UnityEngine;
using System.Collections.Generic;

public class cObjectPool<T> : iObjectPoolInterface where T : iManagedObjectInterface, new()
{
    // Primary List.
    private List<T> mObjectInstanceRefList;

    // Next available, by recursive Linear mode.
    private T[] mAvailableObjectRefList;
    /// <summary>
    /// Number of free objects in mAvailableObjectRefList and the next slot to fill; slots 0 to
    /// index-1 hold the free ones.
    /// </summary>
    private int mAvailableIndex = 0;

    /// <summary>
    /// 0 means no limit. StartPool stores a positive limit of at least the initial size.
    /// </summary>
    private int mMaxLimit = 0;
    private int mPoolInitNum = 2;
    private int mPoolIncreaseNum = 2;

    public void Discard(T ObjectRef)
    {
        // Ignores null and objects already returned, so discarding twice does not put the same
        // object on the free stack twice.
        if(ObjectRef == null || ObjectRef.mIsUsing == false)
        {
            return;
        }
        ObjectRef.Reset();
        ObjectRef.mIsUsing = false;

        // When the free array is full, it grows by a single slot.
        if (mAvailableObjectRefList.Length <= mAvailableIndex)
        {
            T[] tBkList = new T[mAvailableObjectRefList.Length + 1];
            mAvailableObjectRefList.CopyTo(tBkList, 0);
            mAvailableObjectRefList = tBkList;
        }

        mAvailableObjectRefList[mAvailableIndex++] = ObjectRef;
        --_mManagedObjectUseCount;

        // When the last object comes back and the pool has no owner, this starts the idle clock
        // used by PoolManager's auto shutdown.
        if (PoolIsUserOwned == false && ManagedObjectIsUsing == false)
        {
            _mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;
        }
    }

    public T GetObject()
    {
        // float.MaxValue makes realtimeSinceStartup minus either stamp negative, so the auto pass
        // cannot shut down or unregister this pool after it hands out an object.
        _mLastNoOwnedAndNoManagerObjectUsedTime = float.MaxValue;
        _mPoolShutDownTime = float.MaxValue;

        // need increase.
        if (mAvailableIndex == 0)
        {
            // reach max limit ....
            if (mMaxLimit > 0 && mObjectInstanceRefList.Count > mMaxLimit)
            {
                return null;
            }

            // With an initial size of 2 and an increase of 2, the array starts at 2 + 2*4 = 10
            // slots. Once the count reaches 8, 10 <= 8 + 2 holds and the array is replaced by one
            // of 8 + 2*4 = 16.
            if (mAvailableObjectRefList.Length <= mObjectInstanceRefList.Count + mPoolIncreaseNum)
            {
                System.Array.Clear(mAvailableObjectRefList, 0, mAvailableObjectRefList.Length);
                mAvailableObjectRefList = new T[mObjectInstanceRefList.Count + mPoolIncreaseNum * DEAFULE_POOL_INC_RETAIN_FACTOR];
            }

            for (int i = 0; i < mPoolIncreaseNum; i++)
            {
                T tNewInst = new T();
                tNewInst.miObjectPoolInterfaceRef = this;

                // When the list is empty the new object becomes the first and gets null as its template.
                tNewInst.InitObject(mUserDefineParameter, mObjectInstanceRefList.Count > 0 ? mObjectInstanceRefList[0] : default(T));

                mObjectInstanceRefList.Add(tNewInst);
                mAvailableObjectRefList[mAvailableIndex++] = tNewInst;
            }

        }

        // envoke object.
        if (mAvailableIndex > 0)
        {
            T tPickOne = mAvailableObjectRefList[--mAvailableIndex];
            tPickOne.mIsUsing = true;
            ++_mManagedObjectUseCount;

            return tPickOne;
        }

        return null;
    }

    public override void ShutdownPool()
    {
        // Refuses while the pool is owned or in use. Afterwards both lists are null, so GetObject
        // and Discard need StartPool to run again first; PoolManager._GetObjectPool does this for
        // a stopped pool.
        if (PoolIsUserOwned == true || ManagedObjectIsUsing == true)
        {
            return;
        }

        for (int i = 0; i < mObjectInstanceRefList.Count; ++i)
        {
            mObjectInstanceRefList[i].Destroy();
        }

        mObjectInstanceRefList.Clear();

        System.Array.Clear(mAvailableObjectRefList, 0, mAvailableObjectRefList.Length);

        _mManagedObjectUseCount = 0;
        mAvailableIndex = 0;
        mMaxLimit = 0;

        mPoolInitNum = DEFAULT_POOL_MIN_SIZE;
        mPoolIncreaseNum = DEFAULE_POOL_INCREASE_MIN_SIZE;

        mObjectInstanceRefList = null;
        mAvailableObjectRefList = null;

        _mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;

        base.ShutdownPool();
    }

    public override void StartPool(int PoolInitNum = iObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = iObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0)
    {
        if (PoolIsStarted == true)
        {
            return;
        }

        base.StartPool(PoolInitNum, PoolIncreaseNum, PoolMaxLimit);

        // Both sizes are clamped to at least 2. For example, StartPool(0, 0, 1) gives an initial
        // size of 2, growth of 2 and a limit of 2.
        mPoolInitNum = (PoolInitNum > iObjectPoolInterface.DEFAULT_POOL_MIN_SIZE ? PoolInitNum : iObjectPoolInterface.DEFAULT_POOL_MIN_SIZE);
        mPoolIncreaseNum = (PoolIncreaseNum > iObjectPoolInterface.DEFAULE_POOL_INCREASE_MIN_SIZE ? PoolIncreaseNum : iObjectPoolInterface.DEFAULE_POOL_INCREASE_MIN_SIZE);

        if (PoolMaxLimit > 0)
        {
            PoolMaxLimit = (PoolMaxLimit > mPoolInitNum ? PoolMaxLimit : mPoolInitNum);
        }
        else
        {
            PoolMaxLimit = 0; // negative control to no limit.
        }

        _mManagedObjectUseCount = 0;
        mAvailableIndex = 0;
        mMaxLimit = PoolMaxLimit;

        mObjectInstanceRefList = new List<T>();
        mAvailableObjectRefList = new T[mPoolInitNum + mPoolIncreaseNum * DEAFULE_POOL_INC_RETAIN_FACTOR];

        T tNewInst = new T();
        tNewInst.miObjectPoolInterfaceRef = this;
        // The first object gets no template; every later one, here and in GetObject, is
        // initialised from it.
        tNewInst.InitObject(mUserDefineParameter, null);

        mObjectInstanceRefList.Add(tNewInst);
        mAvailableObjectRefList[mAvailableIndex++] = tNewInst;

        for (int i = 1; i < mPoolInitNum; i++)
        {
            tNewInst = new T();
            tNewInst.miObjectPoolInterfaceRef = this;
            tNewInst.InitObject(mUserDefineParameter, mObjectInstanceRefList[0]);

            mObjectInstanceRefList.Add(tNewInst);
            mAvailableObjectRefList[mAvailableIndex++] = tNewInst;
        }
    }

    public override void AutoFree()
    {
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }

        base.AutoFree();

        // Trims only when nothing is out and the pool holds at least the initial size plus one
        // growth step, removing the last growth step. With 2 and 2, six objects become four, then
        // two, and then trimming stops.
        if (_mManagedObjectUseCount == 0 && mObjectInstanceRefList.Count >= mPoolInitNum + mPoolIncreaseNum)
        {
            for (int i = mObjectInstanceRefList.Count - mPoolIncreaseNum; i < mObjectInstanceRefList.Count; ++i)
            {
                T _tTools = mObjectInstanceRefList[i];
                _tTools.Destroy();
                mObjectInstanceRefList[i] = null;
            }

            mObjectInstanceRefList.RemoveRange(mObjectInstanceRefList.Count - mPoolIncreaseNum, mPoolIncreaseNum);

            mAvailableIndex = 0;

            // The free stack is rebuilt from the surviving objects, which are all free because
            // none were out.
            for (int i = 0; i < mObjectInstanceRefList.Count; ++i)
            {
                mAvailableObjectRefList[mAvailableIndex++] = mObjectInstanceRefList[i];
            }
        }
    }

    public override void ClearPool()
    {
        base.ClearPool();

        // Clears only when nothing is out. The next GetObject then regrows from an empty list, so
        // its first new object gets no template.
        if (_mManagedObjectUseCount == 0)
        {
            for (int i = 0; i < mObjectInstanceRefList.Count; ++i)
            {
                mObjectInstanceRefList[i].Destroy();
                mObjectInstanceRefList[i] = null;
            }
            mObjectInstanceRefList.Clear();
            mAvailableIndex = 0;
        }
    }

}
