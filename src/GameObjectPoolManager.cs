/*
 * Pools GameObjects by ResType and prefab name, with deferred return and deferred destruction, and
 * adds per-pool locking on top of that. GetObject finds or builds a pool through SpawnPool and
 * strips ProgressFadeIn components from the instance it hands out. Discard only queues objects
 * until the helper's Update calls ProcessAllDiscardGameObject. Locked pools survive both
 * KillAllUnusedPool, which suspends them, and AutoShutdownPool, which skips them. Pools of types
 * that ResourceDefine marks as locking are locked when they start. All state is static and shared
 * by every instance; Init must run first so new pools get the root as Owner.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public  class GameObjectPoolManager : iMemoryEventInterface
{
       
    private static List<GameObject> mDiscardGameObjectList = new List<GameObject>();

    //-- STATIC VARIABLE/CLASS ATTRIBUTE/FIELD DECLARATION ------------------
    public static GameObject mGameObjectPoolManagerRootObjectRef = null;
    /// <summary>
    /// Name applied to the root object through UnityLayerAndTags.ProcessLogicGameObjectSetting in
    /// Init.
    /// </summary>
    public static string mGameObjectPoolRootName = "GamePoolRootBasic";
    //GameObjectPoolManager Core Manage data set:Dict<ResType,PoolNameMapDict<Name,Pool> >
    //GameObjectPoolManager Core Manage data set is aggregation of all GameObject pools.
    private static Dictionary<ResType, Dictionary<string, cGameObjectPool>> mGameObjectPoolDict = new Dictionary<ResType, Dictionary<string, cGameObjectPool>>();
    //the container for keeping the no usage  pool,and reallocate their resource from this container.
    //this container can help GameObjectPoolManager Core Manage data set to avoid garbage collection.
    private static Stack<cGameObjectPool> mDiscardPoolStack = new Stack<cGameObjectPool>();

    /// <summary>
    /// Backing field for the lazily created Instance property.
    /// </summary>
    private static GameObjectPoolManager _mInstance = null;

    //自动清理
    public static float mAutoCheckGameObjectPoolTimeLenght = 180.0f;//默认180秒
    /// <summary>
    /// Seconds between AutoDestoryPool calls, each of which trims the stack of recycled pool
    /// objects.
    /// </summary>
    public static float mAutoDestoryPoolTimeLenght = 300;//默认300秒
    /// <summary>
    /// Value yielded by the helper's destroy-queue coroutine between flushes.
    /// </summary>
    public static uint mAutoDestoryGameObjectTimeTicker = 20;//默认20秒
    /// <summary>
    /// Real-time idle threshold, compared against a pool's last-return stamp, before
    /// AutoShutdownPool closes an unlocked pool.
    /// </summary>
    public static float mAutoShutDownGameObjectPoolTimeLenght = 300.0f;//默认300秒

    /// <summary>
    /// Queue for KillAllDestoryGameObject; mDestoryGameObjectsFilter below holds the same objects
    /// so that each one is queued only once.
    /// </summary>
    private static List<GameObject> mDestoryGameObjects = new List<GameObject>();//需要销毁的列表
    private static Dictionary<GameObject, GameObject> mDestoryGameObjectsFilter = new Dictionary<GameObject, GameObject>();
    //-- PUBLIC METHOD/FUNCTION SECTION -------------------------------------
    /// <summary>
    /// Pres the load.
    /// </summary>
    /// <param name="prefabName">Prefab name.</param>
    /// <param name="prefabType">Prefab type.</param>
    /// <param name="preLoadCount">Preload count.多少个</param>
    public void PreLoad(string prefabName, ResType prefabType, uint preLoadCount = 5)
    {
        // No pool is created for an empty name, the unknown type or a zero count.
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return;
        }
        if (preLoadCount < 1)
        {
            return;
        }
        List<GameObject> mTempObjList = new List<GameObject>();
        // All instances are taken before any is discarded, and discarded ones only reach their
        // pool on the next ProcessAllDiscardGameObject, so these requests can't reuse each other.
        for (int i = 0; i < preLoadCount; i++)
        {
            GameObject obj = GetObject(prefabName, prefabType);
            if (obj != null)
            {
                mTempObjList.Add(obj);
            }
        }
        if (mTempObjList.Count > 0)
        {
            for (int j = 0; j < mTempObjList.Count; j++)
            {
                Discard(mTempObjList[j]);
            }
        }
    }
    /// <summary>
    /// Request a instance form appointed pool.h
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="prefabName">Prefab name.</param>
    /// <param name="prefabType">Prefab type.</param>
    public GameObject GetObject(string prefabName, ResType prefabType)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return null;
        }
        // Requesting an object creates and starts its pool on first use, locking it if its type
        // calls for that.
        cGameObjectPool mPoolRef = SpawnPool(prefabName, prefabType);
        if (mPoolRef == null)
        {
            return null;
        }

        GameObject rGameObjectRef = mPoolRef.GetInstance();
        if (rGameObjectRef == null)
        {
            return null;
        }
        // Includes inactive children, since the instance may come back from the pool deactivated.
        SkinnedMeshRenderer[] _SkinnedMeshRenderer = rGameObjectRef.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        if (_SkinnedMeshRenderer != null && _SkinnedMeshRenderer.Length > 0)
        {
            foreach (SkinnedMeshRenderer _UN in _SkinnedMeshRenderer)
            {
                if (_UN.renderer != null && _UN.GetComponents<ProgressFadeIn>() != null)
                {
                    ProgressFadeIn _PNF = _UN.GetComponent<ProgressFadeIn>();
                    if (_PNF != null)
                    {
                        // Each ProgressFadeIn found on a skinned mesh renderer is told to discard
                        // its progress and is then removed, so the instance is handed out without
                        // it.
                        _PNF.ProgressDiscard();
                        UnityEngine.Object.Destroy(_PNF);
                    }

                }
            }
        }
        return rGameObjectRef;
    }
    /// <summary>
    /// Discard the specified game object.
    /// </summary>
    /// <param name="obj">Game object.</param>
    public void Discard(GameObject obj)
    {

        if (obj == null)
        {
            return;
        }
        // Hidden immediately; the object is only handed back to its pool when
        // ProcessAllDiscardGameObject runs.
        if (obj.activeSelf)
        {
            obj.SetActive(false);
        }
        mDiscardGameObjectList.Add(obj);
       
    }
    /// <summary>
    /// Returns the existing pool for this type and name, or registers one under the name and starts
    /// it. The registered pool is taken from mDiscardPoolStack if possible, otherwise created new
    /// with the root as Owner. Recycled pools keep their earlier Owner.
    /// </summary>
    private cGameObjectPool SpawnPool(string prefabName, ResType prefabType)
    {
       
        Dictionary<string, cGameObjectPool> _SamePrefabTypePoolDictRef = null;
        //try to find PoolNameMapDict from container via prefabType
        if (mGameObjectPoolDict.ContainsKey(prefabType))
        {
            _SamePrefabTypePoolDictRef = mGameObjectPoolDict[prefabType];

            if (_SamePrefabTypePoolDictRef.ContainsKey(prefabName) == true)
            {
                return _SamePrefabTypePoolDictRef[prefabName];
            }

        }
        else
        {
            //if cannt find PoolNameMapDict,we will create it inserting the DictData Set
            _SamePrefabTypePoolDictRef = new Dictionary<string, cGameObjectPool>();
            // The per-type dictionary is created once per ResType and stays in place even after
            // all its pools are removed.
            mGameObjectPoolDict.Add(prefabType, _SamePrefabTypePoolDictRef);

        }

        //no pool find. We need spawn and init a new pool.

        cGameObjectPool _TargetPoolRef = null;

        if (mDiscardPoolStack.Count > 0)
        {
            _TargetPoolRef = mDiscardPoolStack.Pop();

        }
        else
        {

            _TargetPoolRef = new cGameObjectPool();
            _TargetPoolRef.Owner = mGameObjectPoolManagerRootObjectRef;


        }
        // The key is absent at this point, because the lookup above missed or the dictionary is
        // new.
        _SamePrefabTypePoolDictRef.Add(prefabName, _TargetPoolRef);

        if (_TargetPoolRef.PoolIsStarted == false)
        {
            _TargetPoolRef.StartPool(prefabName, prefabType);

            // Locking happens only when a pool is started here. An already started pool, or one
            // unlocked later, is not locked again by this check.
            if (ResourceDefine.IsLockPoolResType(prefabType))
                _TargetPoolRef.LockPool();//IOC情况下不进行销毁
        }

        return _TargetPoolRef;
    }

    /// <summary>
    /// test this pool is  exist.
    /// </summary>
    /// <returns>true or false.</returns>
    /// <param name="prefabName">Prefab name.</param>
    /// <param name="prefabType">Prefab type.</param>
    public bool VerifyPool(string prefabName, ResType prefabType)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return false;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return false;
        }
        if (mGameObjectPoolDict.ContainsKey(prefabType))
        {
            Dictionary<string, cGameObjectPool> _SamePrefabTypePoolDictRef = mGameObjectPoolDict[prefabType];
            if (_SamePrefabTypePoolDictRef.ContainsKey(prefabName) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Same lookup as VerifyPool but returns the pool itself, or null for an empty name, the
    /// unknown type or a missing pool; the lock and count helpers below build on it.
    /// </summary>
    public cGameObjectPool QueryPool(string prefabName, ResType prefabType)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return null;
        }
        if (mGameObjectPoolDict.ContainsKey(prefabType))
        {
            Dictionary<string, cGameObjectPool> _SamePrefabTypePoolDictRef = mGameObjectPoolDict[prefabType];
            if (_SamePrefabTypePoolDictRef.ContainsKey(prefabName) == true)
            {
                return _SamePrefabTypePoolDictRef[prefabName];
            }
            else
            {
                return null;
            }
        }
        return null;
    }
    public int QueryPoolInstanceCount(string prefabName, ResType prefabType)
    {
        cGameObjectPool _Ref = QueryPool(prefabName, prefabType);
        if (_Ref != null)
        {
            // A missing pool reports 0, so zero here does not tell an empty pool apart from one
            // that was never created.
            return _Ref.InstanceCount;
        }
        return 0;
    }

    public bool PoolIsLocked(string prefabName, ResType prefabType)
    {
        cGameObjectPool _Ref = QueryPool(prefabName, prefabType);
        if (_Ref != null)
        {
            // Missing pools report unlocked.
            return _Ref.Locked;
        }
        return false;
    }
    public void LockPool(string prefabName, ResType prefabType)
    {
        cGameObjectPool _Ref = QueryPool(prefabName, prefabType);
        if (_Ref != null)
        {
            // Locking or unlocking a pool that does not exist yet is silently ignored; it has to
            // be spawned first, for example through GetObject or PreLoad.
            _Ref.LockPool();
        }
    }
    public void UnlockPool(string prefabName, ResType prefabType)
    {
        cGameObjectPool _Ref = QueryPool(prefabName, prefabType);
        if (_Ref != null)
        {
            _Ref.UnlockPool();
        }
    }
    public void ProcessAllDiscardGameObject()
    {
        if (mDiscardGameObjectList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mDiscardGameObjectList.Count; i++)
        {
            GameObject rGameObjectRef = mDiscardGameObjectList[i];
            // Unity's bool conversion skips entries destroyed after they were queued.
            if (!rGameObjectRef)
            {
                continue;
            }
            GameObjectPoolIndication rGameObjectPoolIndicationRef = rGameObjectRef.GetComponent<GameObjectPoolIndication>();//return obj in pool
            // Objects that carry no GameObjectPoolIndication, or whose owning pool is null, are
            // destroyed rather than pooled.
            if (rGameObjectPoolIndicationRef == null)
            {
                GameObject.Destroy(rGameObjectRef);
            }
            else
            {
                // The parent is detached before deciding between destroying and returning.
                rGameObjectPoolIndicationRef.DetachParent();
                if (rGameObjectPoolIndicationRef.OwnedPool == null)
                {
                    GameObject.Destroy(rGameObjectRef);
                }
                else
                {
                    rGameObjectPoolIndicationRef.OwnedPool.Discard(rGameObjectRef, rGameObjectPoolIndicationRef);
                    // The last-return time is stamped only when the pool has nothing left in use,
                    // and AutoShutdownPool measures idle time from it. With a stamp at 50 s, a
                    // check at 351 s gives 301 > 300 and closes the pool.
                    if (!rGameObjectPoolIndicationRef.OwnedPool.PoolIsUsing)
                    {
                        rGameObjectPoolIndicationRef.OwnedPool._mLastReturnToPoolManagerTime = Time.realtimeSinceStartup;
                    }
                }
            }
        }
         // Cleared after the loop, so every object queued before this call is handled exactly once
         // per call.
         mDiscardGameObjectList.Clear();
    }
    //-- PROPERTY SECTION
    public static GameObjectPoolManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new GameObjectPoolManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        // Each call replaces the static root reference and adds another helper, and that helper
        // also runs the cleanup coroutines.
        mGameObjectPoolManagerRootObjectRef = new GameObject();

        UnityLayerAndTags.ProcessLogicGameObjectSetting(mGameObjectPoolManagerRootObjectRef,mGameObjectPoolRootName);

        cAutoGameObjectPoolManagerFreeHelper _cAutoGameObjectPoolManagerFreeHelperRef = mGameObjectPoolManagerRootObjectRef.AddComponent<cAutoGameObjectPoolManagerFreeHelper>();
        _cAutoGameObjectPoolManagerFreeHelperRef.mGameObjectPoolManagerRef = this;
        // After this, ProcessAllDiscardGameObject runs every frame and the timed cleanup
        // coroutines are active.
        _cAutoGameObjectPoolManagerFreeHelperRef.StartAutoFree();
    }
    /// <summary>
    /// Clear all unused pool
    /// </summary>
    public  void ClearAllPool() {

        KillAllUnusedPool();

    }
    /// <summary>
    /// Removes every unlocked pool that is not in use, whatever its idle time, shutting it down
    /// first if it was started. Names are collected and removed after each inner enumeration,
    /// because changing a Dictionary while enumerating it throws InvalidOperationException.
    /// </summary>
    public void KillAllUnusedPool()
    {
        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }

        List<string> _mRemoveList = new List<string>();
        foreach (ResType _ResType in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, cGameObjectPool> _PrefabType = mGameObjectPoolDict[_ResType];
            foreach (string _PrefabName in _PrefabType.Keys)
            {
                cGameObjectPool _Pool = _PrefabType[_PrefabName];
                if (_Pool.Locked)
                {
                    // A locked pool is suspended instead of removed; it stays registered under its
                    // name whether or not it is in use.
                    _Pool.SuspendPool();
                    continue;
                }
                if (_Pool.PoolIsUsing == false)
                {

                    if (_Pool.PoolIsStarted)
                    {
                        _Pool.ShutdownPool();
                    }
                    _mRemoveList.Add(_PrefabName);
                }
            }
            if (_mRemoveList.Count > 0)
            {
                for (int i = 0; i < _mRemoveList.Count; i++)
                {
                    _PrefabType.Remove(_mRemoveList[i]);
                }
            }
            _mRemoveList.Clear();
        }
        // Nothing removed here goes to the recycle stack, and the stack itself is emptied, so
        // later pools are built fresh.
        mDiscardPoolStack.Clear();
    }
    public void AutoShutdownPool()
    {
        // No automatic shutdown happens while the dispatcher is in challenge mode.
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }

        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }

        List<string> _mRemoveList = new List<string>();
        foreach (ResType _ResType in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, cGameObjectPool> _PrefabType = mGameObjectPoolDict[_ResType];
            foreach (string _PrefabName in _PrefabType.Keys)
            {
                cGameObjectPool _Pool = _PrefabType[_PrefabName];
                // Locked pools are never closed by the timer, however long they sit idle.
                if (_Pool.Locked)
                {
                    continue;
                }
                // A pool closes only when it is started, has nothing in use and its real-time idle
                // span exceeds mAutoShutDownGameObjectPoolTimeLenght.
                if (_Pool.PoolIsUsing == false && _Pool.PoolIsStarted == true && (Time.realtimeSinceStartup - _Pool._mLastReturnToPoolManagerTime > mAutoShutDownGameObjectPoolTimeLenght))
                {

                    _Pool.ShutdownPool();
                    _mRemoveList.Add(_PrefabName);

                }
            }
            if (_mRemoveList.Count > 0)
            {
                for (int i = 0; i < _mRemoveList.Count; i++)
                {

                    // The pool must be read from the dictionary and pushed for reuse before its
                    // name is removed.
                    mDiscardPoolStack.Push(_PrefabType[_mRemoveList[i]]);
                    _PrefabType.Remove(_mRemoveList[i]);

                }
            }
            _mRemoveList.Clear();
        }
    }

    /// <summary>
    /// 自动销毁不用的池
    /// </summary>
    public void AutoDestoryPool()
    {
        //检查没有被使用的需要释放的池
        if (mDiscardPoolStack.Count > 1)
        {
            // Count / 2 is evaluated again after each Pop. With 4 pools, one is popped (i=0: 0<2;
            // i=1: 1<1 stops). With 8 pools, three are popped.
            for (int i = 0; i < mDiscardPoolStack.Count / 2; i++)
            {
                mDiscardPoolStack.Pop();
            }
        }
        else
        {
            // With zero or one pool on the stack, the stack is emptied.
            mDiscardPoolStack.Clear();
        }
    }

    //-- DESTORY GAMEOBJECT
    /// <summary>
    /// 销毁gameobject，不放入池中
    /// </summary>
    /// <param name="_obj"></param>
    public static void DestoryGameObject(GameObject _obj)
    {

        if (_obj == null)
        {
            return;
        }
        if (_obj.activeSelf)
        {
            _obj.SetActive(false);
        }

        // The filter dictionary keeps an object from being queued twice; repeated calls still
        // deactivate it.
        if (mDestoryGameObjectsFilter.ContainsKey(_obj) == false)
        {
            mDestoryGameObjects.Add(_obj);
            mDestoryGameObjectsFilter.Add(_obj, _obj);
        }
    }
    /// <summary>
    /// 销毁所有Destory列表物体
    /// </summary>
    public static void KillAllDestoryGameObject()
    {
        if (mDestoryGameObjects.Count > 0)
        {
            for (int i = 0; i < mDestoryGameObjects.Count; i++)
            {
                UnityEngine.Object.Destroy(mDestoryGameObjects[i]);
            }
            mDestoryGameObjects.Clear();
            // Both containers are cleared together so the filter always matches the list.
            mDestoryGameObjectsFilter.Clear();
        }
    }

}

/// <summary>
/// Component placed on the manager's root by Init. It needs mGameObjectPoolManagerRef set before
/// StartAutoFree or Update runs, and keeps working only while that object and component exist and
/// are active.
/// </summary>
public class cAutoGameObjectPoolManagerFreeHelper : MonoBehaviour
{
    public GameObjectPoolManager mGameObjectPoolManagerRef;
    public void StartAutoFree()
    {

        StartCoroutine(AutoShutdownPool());
        StartCoroutine(AutoDestoryPool());
        StartCoroutine(AutoKillDestoryGameObject());
    }
    IEnumerator AutoShutdownPool()
    {
        while (true)
        {
            // WaitForSeconds counts scaled time, whereas the idle test in AutoShutdownPool uses
            // Time.realtimeSinceStartup.
            yield return new WaitForSeconds(GameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoShutdownPool();
        }
    }
    /// <summary>
    /// 自动销毁池管理，自动检查池是否需要销毁管理。
    /// </summary>
    /// <returns></returns>
    IEnumerator AutoDestoryPool()
    {
        while (true)
        {
            yield return new WaitForSeconds(GameObjectPoolManager.mAutoDestoryPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoDestoryPool();
        }
    }
    IEnumerator AutoKillDestoryGameObject()
    {
        while (true)
        {
            // Yields the ticker as a plain float instead of a WaitForSeconds; each resumption
            // destroys everything currently queued.
            yield return (float)GameObjectPoolManager.mAutoDestoryGameObjectTimeTicker;
            GameObjectPoolManager.KillAllDestoryGameObject();
        }
    }


    void Update()
    {
        // Returns objects discarded during the previous frame to their pools.
        mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();
    }
}
