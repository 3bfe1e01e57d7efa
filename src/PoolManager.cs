/*
 * Keeps one registry of object pools, keyed first by the managed type's full name and then by a
 * user parameter string. _GetObjectPool creates and starts each pool on first request. GetObject
 * and Discard move single objects out of and back into those pools. SpawnPool and DiscardPool
 * raise and lower a pool's owner count, and a pool is exempt from reclaiming while that count is
 * nonzero. Init must run first: it builds the root GameObject that pool helpers are parented under
 * and starts cAutoPoolFreeHelper. That helper's coroutine periodically calls
 * AutoShutdownAndDestoryPool, which shuts idle pools down and later drops them from both
 * registries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PoolManager : iMemoryEventInterface
{
    // per type. 
    private static Dictionary<string, Dictionary<string, iObjectPoolInterface>> mPoolManagerDict = new Dictionary<string, Dictionary<string, iObjectPoolInterface>>();
    /// <summary>
    /// Maps each registered pool to itself and is used only as a membership set. It lets Discard
    /// tell whether an object's pool is still registered. Every add or remove here mirrors one in
    /// mPoolManagerDict.
    /// </summary>
    private static Dictionary<iObjectPoolInterface, iObjectPoolInterface> mPoolLookbackDict = new Dictionary<iObjectPoolInterface, iObjectPoolInterface>();

    /// <summary>
    /// Created in Init. iObjectPoolInterface.StartPool parents each pool's helper object under this
    /// root, so no pool can be started before Init has run.
    /// </summary>
    public static GameObject mPoolManagerRootObjectRef = null;
    public static string mPoolRootName = "PoolRoot";

    #region BASIC MULTITONE OPERATION.
    private static PoolManager _mInstance = null;

    #endregion


    #region AUTO DELETE GC.

    /// <summary>
    /// Seconds between calls to AutoShutdownAndDestoryPool by cAutoPoolFreeHelper. The value is
    /// read again before each wait, so a change applies from the next cycle.
    /// </summary>
    public static float mAutoCheckPoolTimeLenght = 300f;
    /// <summary>
    /// Seconds a started pool must be idle, with no owner and no object out, before the auto pass
    /// shuts it down.
    /// </summary>
    public static float mAutoShutDownPoolTimeLenght = 298f;
    /// <summary>
    /// Seconds a shut-down pool must stay unused before the auto pass drops it from both
    /// registries.
    /// </summary>
    public static float mAutoDestoryPoolTimeLenght = 298f;

    /// <summary>
    /// Parameters are forwarded by name, so callers passing them positionally give the increase
    /// size before the initial size here, unlike SpawnPool. Sizes only matter when the pool is
    /// started; a pool that is already running keeps its own sizes. The result is null if the pool
    /// refuses to grow past its limit.
    /// </summary>
    public TYPE_ManagedObject GetObject<TYPE_ManagedObject>(string UserParameter = "_DefaultParameter_", int PoolIncreaseNum = iObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolInitNum = iObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolMaxLimit = 0) where TYPE_ManagedObject : iManagedObjectInterface, new()
    {
        cObjectPool<TYPE_ManagedObject> tManagedPoolRefSimple = _GetObjectPool<TYPE_ManagedObject>(UserParameter, PoolInitNum, PoolIncreaseNum, PoolMaxLimit);

        if (tManagedPoolRefSimple == null)
        {
            return null;
        }

        return tManagedPoolRefSimple.GetObject();
    }

    public void Discard<TYPE_ManagedObject>(TYPE_ManagedObject _object)
        where TYPE_ManagedObject : iManagedObjectInterface, new()
    {
        if (_object == null)
        {
            return;
        }

        // Objects created outside any pool carry no pool reference, so they are reset and
        // destroyed directly instead of being stored.
        if (_object.miObjectPoolInterfaceRef == null)
        {
            _object.Reset();
            _object.Destroy();
            return;
        }

        // A pool removed by KillAllUnusedPool or by the auto destroy pass is no longer in
        // mPoolLookbackDict. Objects from such a pool also fall through to direct destruction
        // below.
        cObjectPool<TYPE_ManagedObject> tDistinctInstance = GetPoolFromBaseInterfaceRef<TYPE_ManagedObject>(_object.miObjectPoolInterfaceRef);
        if (tDistinctInstance == null)
        {
            _object.Reset();
            _object.Destroy();
            return;
        }

        tDistinctInstance.Discard(_object);
    }

    /// <summary>
    /// Does the same lookup as GetObject but also marks the caller as an owner. While the owner
    /// count is nonzero, neither KillAllUnusedPool nor the auto pass touches the pool, and
    /// cObjectPool.ShutdownPool returns early. Pair each call with DiscardPool.
    /// </summary>
    public cObjectPool<TYPE_ManagedObject> SpawnPool<TYPE_ManagedObject>(string UserParameter = "_DefaultParameter_", int PoolInitNum = iObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = iObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0) where TYPE_ManagedObject : iManagedObjectInterface, new()
    {
        cObjectPool<TYPE_ManagedObject> tManagedPoolRefSimple = _GetObjectPool<TYPE_ManagedObject>(UserParameter, PoolInitNum, PoolIncreaseNum, PoolMaxLimit);
        ++tManagedPoolRefSimple._mPoolUserOwnedCount;
        return tManagedPoolRefSimple;
    }

    private cObjectPool<TYPE_ManagedObject> _GetObjectPool<TYPE_ManagedObject>(string UserParameter = "_DefaultParameter_", int PoolInitNum = iObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = iObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0) where TYPE_ManagedObject : iManagedObjectInterface, new()
    {
        iObjectPoolInterface tManagedPoolObject = null;

        // The registry key is derived from the managed type, so the cast at the end matches the
        // pool type stored under it.
        string tMangedPoolName = typeof(TYPE_ManagedObject).FullName;
        if (mPoolManagerDict.ContainsKey(tMangedPoolName))
        {
            Dictionary<string, iObjectPoolInterface> tPoolManagedDictOnUserParameter = mPoolManagerDict[tMangedPoolName];

            if (tPoolManagedDictOnUserParameter.ContainsKey(UserParameter) == true)
            {
                // got the existing pool.
                tManagedPoolObject = tPoolManagedDictOnUserParameter[UserParameter];
            }
            else
            {
                // A new pool is registered in both dictionaries before it is started below.
                tManagedPoolObject = new cObjectPool<TYPE_ManagedObject>();
                tManagedPoolObject.UserParameter = UserParameter;

                // put into pool manager.
                tPoolManagedDictOnUserParameter.Add(UserParameter, tManagedPoolObject);
                mPoolLookbackDict.Add(tManagedPoolObject, tManagedPoolObject);
            }
        }
        else
        {
            tManagedPoolObject = new cObjectPool<TYPE_ManagedObject>();
            tManagedPoolObject.UserParameter = UserParameter;

            Dictionary<string, iObjectPoolInterface> tManagedPoolDictOnUserParameter = new Dictionary<string, iObjectPoolInterface>();
            tManagedPoolDictOnUserParameter.Add(UserParameter, tManagedPoolObject);

            // put into pool manager.
            mPoolManagerDict.Add(tMangedPoolName, tManagedPoolDictOnUserParameter);
            mPoolLookbackDict.Add(tManagedPoolObject, tManagedPoolObject);
        }

        // A pool found in the registry may have been shut down by the auto pass but not yet
        // removed. Such a pool is restarted here with the sizes of this call, while a running pool
        // ignores them.
        if(tManagedPoolObject.PoolIsStarted == false)
        {
            tManagedPoolObject.StartPool(PoolInitNum, PoolIncreaseNum, PoolMaxLimit);
        }

        return tManagedPoolObject as cObjectPool<TYPE_ManagedObject>;
    }

    public void DiscardPool<TYPE_ManagedObject>(cObjectPool<TYPE_ManagedObject> Pool) where TYPE_ManagedObject : iManagedObjectInterface, new()
    {
        if (Pool == null)
        {
            return;
        }

        // Only a pool still registered under its type and parameter has its count lowered. For a
        // pool that has already been removed, the call does nothing.
        string mangedObjectTypeString = typeof(TYPE_ManagedObject).FullName;
        if (mPoolManagerDict.ContainsKey(mangedObjectTypeString)
            && mPoolManagerDict[mangedObjectTypeString].ContainsKey(Pool.UserParameter) == true)
        {
            --(Pool._mPoolUserOwnedCount);

            // Once no owner remains and no object is out, this starts the idle clock that
            // AutoShutdownAndDestoryPool compares against mAutoShutDownPoolTimeLenght.
            if(Pool.PoolIsUserOwned == false && Pool.ManagedObjectIsUsing == false)
            {
                Pool._mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;
            }
        }
    }

    private cObjectPool<TYPE_ManagedObject> GetPoolFromBaseInterfaceRef<TYPE_ManagedObject>(iObjectPoolInterface _poolRef)
            where TYPE_ManagedObject : iManagedObjectInterface, new()
    {
        if (mPoolLookbackDict.ContainsKey(_poolRef))
        {
            // The cast yields null when the pool is registered but holds a different managed type,
            // and Discard then destroys the object directly.
            return mPoolLookbackDict[_poolRef] as cObjectPool<TYPE_ManagedObject>;
        }

        return null;
    }
    #endregion

    #region PROPERTY SECTIONS.
    
    /// <summary>
    /// Created lazily on first access. Init is not called here and must be invoked separately.
    /// </summary>
    public static PoolManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new PoolManager();
            }

            return _mInstance;
        }
    }

    public void Init()
    {
        // The auto-free helper lives on this root object, so the periodic pass stops if the root
        // is destroyed.
        mPoolManagerRootObjectRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mPoolManagerRootObjectRef, mPoolRootName);
        cAutoPoolFreeHelper _autoPoolFreeHelper = mPoolManagerRootObjectRef.AddComponent<cAutoPoolFreeHelper>();
        _autoPoolFreeHelper.mPoolManagerRef = this;
        _autoPoolFreeHelper.StartAutoFree();

        // Only the type registry is emptied here; pools referenced from it are not shut down.
        mPoolManagerDict.Clear();
    }

    public void ClearAllPool()
    {
        KillAllUnusedPool();
    }

    /// <summary>
    /// Kill all unused pool.
    /// </summary>
    public void KillAllUnusedPool()
    {
        if (mPoolManagerDict.Count == 0)
        {
            return;
        }

        // Keys are collected first and removed after each loop, because removing from a Dictionary
        // while enumerating it throws.
        List<string> tToClearDictRefList = new List<string>();

        Dictionary<string, iObjectPoolInterface> tInner = null;
        foreach (KeyValuePair<string, Dictionary<string, iObjectPoolInterface>> item in mPoolManagerDict)
        {
            if (item.Value.Count == 0)
            {
                continue;
            }

            tInner = item.Value;
            tToClearDictRefList.Clear();
            foreach (KeyValuePair<string, iObjectPoolInterface> innerItem in item.Value)
            {
                iObjectPoolInterface tPoolObj = innerItem.Value;
                // A pool is reclaimed only when nobody owns it and none of its objects are out.
                // Running pools are shut down first; pools already shut down are just
                // unregistered.
                if (tPoolObj.PoolIsUserOwned == false && tPoolObj.ManagedObjectIsUsing == false)
                {
                    if (tPoolObj.PoolIsStarted == true)
                    {
                        tPoolObj.ShutdownPool();
                    }
                    tToClearDictRefList.Add(innerItem.Key);
                }
            }

            if (tToClearDictRefList.Count > 0)
            {
                for (int i = 0; i < tToClearDictRefList.Count; ++i)
                {
                    iObjectPoolInterface tObjectPool = tInner[tToClearDictRefList[i]];
                    tInner.Remove(tToClearDictRefList[i]);
                    mPoolLookbackDict.Remove(tObjectPool);
                }
            }
        }

        // The second pass drops type entries whose inner dictionary is now empty, so the next
        // request for that type builds a fresh one.
        tToClearDictRefList.Clear();
        foreach (KeyValuePair<string, Dictionary<string, iObjectPoolInterface>> item in mPoolManagerDict)
        {
            if (item.Value.Count == 0)
            {
                tToClearDictRefList.Add(item.Key);
            }
        }

        if (tToClearDictRefList.Count > 0)
        {
            for (int i = 0; i < tToClearDictRefList.Count; ++i)
            {
                mPoolManagerDict.Remove(tToClearDictRefList[i]);
            }
        }
    }

    public void AutoShutdownAndDestoryPool()
    {

        // Nothing is shut down or removed while the dispatcher is in challenge mode; the pass
        // simply waits for the next tick.
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }

        if (mPoolManagerDict.Count == 0)
        {
            return;
        }

        List<string> tToClearDictRefList = new List<string>();

        Dictionary<string, iObjectPoolInterface> tInner = null;
        foreach (KeyValuePair<string, Dictionary<string, iObjectPoolInterface>> item in mPoolManagerDict)
        {
            if (item.Value.Count == 0)
            {
                continue;
            }

            tInner = item.Value;

            tToClearDictRefList.Clear();
            foreach (KeyValuePair<string, iObjectPoolInterface> innerItem in item.Value)
            {
                iObjectPoolInterface tPoolObj = innerItem.Value;
                // Reclaiming happens in two stages. With checks every 300 s and a pool last used
                // at 100 s: at 300 it has been idle 200 s, below 298, so nothing happens. At 600
                // it has been idle 500 s, so it is shut down and its shutdown time is stamped as
                // 600. At 900 the gap is 300 s, over 298, so it is unregistered. A pool whose idle
                // stamp is still float.MinValue counts as idle far beyond the limit.
                if (tPoolObj.PoolIsUserOwned == false && tPoolObj.ManagedObjectIsUsing == false)
                {
                    if (tPoolObj.PoolIsStarted == true)
                    {
                        // start shutdown process.
                        if ((Time.realtimeSinceStartup - tPoolObj._mLastNoOwnedAndNoManagerObjectUsedTime) > mAutoShutDownPoolTimeLenght)
                        {
                            tPoolObj.ShutdownPool();
                        }
                    }
                    else
                    {
                        // start destory handler.
                        if ((Time.realtimeSinceStartup - tPoolObj._mPoolShutDownTime) > mAutoDestoryPoolTimeLenght)
                        {
                            tToClearDictRefList.Add(innerItem.Key);
                        }
                    }
                }
            }

            if (tToClearDictRefList.Count > 0)
            {
                for (int i = 0; i < tToClearDictRefList.Count; ++i)
                {
                    iObjectPoolInterface tObjectPool = tInner[tToClearDictRefList[i]];
                    tInner.Remove(tToClearDictRefList[i]);
                    mPoolLookbackDict.Remove(tObjectPool);
                }

            }
        }

         // The same empty-entry sweep as in KillAllUnusedPool.
         tToClearDictRefList.Clear();
         foreach (KeyValuePair<string, Dictionary<string, iObjectPoolInterface>> item in mPoolManagerDict)
         {
             if (item.Value.Count == 0)
             {
                 tToClearDictRefList.Add(item.Key);
             }
         }

         if (tToClearDictRefList.Count > 0)
         {
             for (int i = 0; i < tToClearDictRefList.Count; ++i)
             {
                 mPoolManagerDict.Remove(tToClearDictRefList[i]);
             }
         }
    }
    #endregion ///////// POOL MANAGER END ///////////////////
}


/// <summary>
/// Gives the manager a coroutine host; Init adds it to the pool root.
/// </summary>
public class cAutoPoolFreeHelper : UnityEngine.MonoBehaviour
{
    public PoolManager mPoolManagerRef = null;

    public void StartAutoFree()
    {
        StartCoroutine(AutoFreePool());
    }

    IEnumerator AutoFreePool()
    {
        while (true)
        {
            // WaitForSeconds follows scaled game time, while the idle stamps use
            // Time.realtimeSinceStartup. A changed time scale therefore shifts how often checks
            // run, but not how idle time is measured.
            yield return new WaitForSeconds(PoolManager.mAutoCheckPoolTimeLenght);
            mPoolManagerRef.AutoShutdownAndDestoryPool();
        }
    }

}
