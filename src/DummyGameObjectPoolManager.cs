/*
 * Keeps GameObject pools keyed first by ResType and then by prefab name, and defers both the
 * return and the destruction of objects. GetObject finds or builds a pool through SpawnPool.
 * Discard only deactivates and queues an object. The helper component that Init attaches to a new
 * root GameObject calls ProcessAllDiscardGameObject every frame to hand queued objects back to
 * their pools. It also runs coroutines that shut down idle pools, trim the stack of recycled pool
 * objects and destroy objects queued by DestoryGameObject. All state is static, so every instance
 * shares the same pools and queues.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 无状态游戏对象池管理类
/// </summary>
public class DummyGameObjectPoolManager : iMemoryEventInterface
{
    //-- STATIC VARIABLE/CLASS ATTRIBUTE/FIELD DECLARATION ------------------
    private static List<GameObject> mDiscardGameObjectList = new List<GameObject>();
    /// <summary>
    /// Created by Init and given to every newly constructed pool as its Owner, so Init has to run
    /// before the first new pool is built; until then new pools get a null Owner.
    /// </summary>
    public static GameObject mGameObjectPoolManagerRootObjectRef = null;

    /// <summary>
    /// Passed to UnityLayerAndTags.ProcessLogicGameObjectSetting together with the root object in
    /// Init.
    /// </summary>
    public static string mGameObjectPoolRootName = "GamePoolRootDummy";

    //GameObjectPoolManager Core Manage data set:Dict<ResType,PoolNameMapDict<Name,Pool> >
    //GameObjectPoolManager Core Manage data set is aggregation of all GameObject pools.
    private static Dictionary<ResType, Dictionary<string, cGameObjectPool>> mGameObjectPoolDict = new Dictionary<ResType, Dictionary<string, cGameObjectPool>>();
    //the container for keeping the no usage  pool,and reallocate their resource from this container.
    //this container can help GameObjectPoolManager Core Manage data set to avoid garbage collection.
    private static Stack<cGameObjectPool> mDiscardPoolStack = new Stack<cGameObjectPool>();

    /// <summary>
    /// Backing field for the lazily created Instance; nothing else writes it.
    /// </summary>
    private static DummyGameObjectPoolManager _mInstance = null;
    //自动清理
    public static float mAutoCheckGameObjectPoolTimeLenght = 90.0f;//默认90秒
    /// <summary>
    /// Seconds between calls to AutoDestoryPool, which trims mDiscardPoolStack.
    /// </summary>
    public static float mAutoDestoryPoolTimeLenght = 300;//默认300秒
    /// <summary>
    /// Value the AutoKillDestoryGameObject coroutine yields between flushes of the destroy queue.
    /// </summary>
    public static uint mAutoDestoryGameObjectTimeTicker = 20;//默认20秒
    /// <summary>
    /// Idle time a pool must exceed, measured with Time.realtimeSinceStartup against its
    /// last-return stamp, before AutoShutdownPool closes it.
    /// </summary>
    public static float mAutoShutDownGameObjectPoolTimeLenght = 300.0f;//默认300秒

    /// <summary>
    /// Objects waiting for KillAllDestoryGameObject; the dictionary below mirrors it for fast
    /// duplicate checks, and both are cleared together.
    /// </summary>
    private static List<GameObject> mDestoryGameObjects = new List<GameObject>();//需要销毁的列表
    private static Dictionary<GameObject, GameObject> mDestoryGameObjectsFilter = new Dictionary<GameObject, GameObject>();
    /// <summary>
    /// Pres the load.
    /// </summary>
    /// <param name="prefabName">Prefab name.</param>
    /// <param name="prefabType">Prefab type.</param>
    /// <param name="preLoadCount">Preload count.多少个</param>
	public void PreLoad(string prefabName, ResType prefabType = ResType.T_UnkownType, uint preLoadCount = 5)
    {
        // An empty name, the unknown type or a zero count makes preloading do nothing; no pool is
        // created in those cases.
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
        // Every instance is requested before any is discarded. Discard only queues objects until
        // the next ProcessAllDiscardGameObject, so these requests can't be served by objects this
        // loop has just given back.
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
                // The preloaded instances go back to their pool on the next frame's
                // ProcessAllDiscardGameObject, not immediately.
                Discard(mTempObjList[j]);
            }
        }
    }

    /// <summary>
    /// Request a instance form appointed pool.
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="prefabName">Prefab name.</param>
    /// <param name="prefabType">Prefab type.</param>
    public GameObject GetObject(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return null;
        }
        // SpawnPool never returns null here, so a pool exists for this name and type after the
        // call even if GetInstance yields nothing.
        cGameObjectPool mPoolRef = SpawnPool(prefabName, prefabType);

        return mPoolRef.GetInstance();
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
        // The object is hidden at once even though its return to the pool waits for the next
        // ProcessAllDiscardGameObject.
        if (obj.activeSelf)
        {
            obj.SetActive(false);
        }
        mDiscardGameObjectList.Add(obj);

    }

	/// <summary>
	/// Looks up the pool by type and then by name. If it is missing, the pool is registered under
	/// the name and started: a pool popped from mDiscardPoolStack is reused, otherwise a new one is
	/// created with the root as Owner. A reused pool keeps whatever Owner it had before.
	/// </summary>
	private cGameObjectPool SpawnPool(string prefabName, ResType prefabType = ResType.T_UnkownType)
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
            // The inner dictionary is created on the first request for a type and is never removed
            // afterwards, even when all its pools are later dropped.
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
        // The name is known to be absent here, either because the lookup above missed or because
        // the inner dictionary was just created, so Add cannot hit a duplicate key.
        _SamePrefabTypePoolDictRef.Add(prefabName, _TargetPoolRef);

        // Pools recycled by AutoShutdownPool were shut down before being pushed, so they are
        // restarted here with the new name and type.
        if (_TargetPoolRef.PoolIsStarted == false)
        {
            _TargetPoolRef.StartPool(prefabName, prefabType);
        }

        return _TargetPoolRef;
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
            // Unity's bool conversion also catches objects destroyed after being queued, which
            // skips them instead of touching a dead object.
            if (!rGameObjectRef)
            {
                continue;
            }
            // Objects without a GameObjectPoolIndication, or whose indication has no owning pool,
            // never came from a pool and are destroyed instead of being returned.
            GameObjectPoolIndication rGameObjectPoolIndicationRef = rGameObjectRef.GetComponent<GameObjectPoolIndication>();//return obj in pool
            if (rGameObjectPoolIndicationRef == null)
            {
                GameObject.Destroy(rGameObjectRef);
            }
            else
            {
                // Detached before the ownership check, so the object leaves its current parent
                // whether it is destroyed or returned.
                rGameObjectPoolIndicationRef.DetachParent();
                if (rGameObjectPoolIndicationRef.OwnedPool == null)
                {
                    GameObject.Destroy(rGameObjectRef);
                }
                else
                {
                    rGameObjectPoolIndicationRef.OwnedPool.Discard(rGameObjectRef, rGameObjectPoolIndicationRef);
                    if (!rGameObjectPoolIndicationRef.OwnedPool.PoolIsUsing)
                    {
                        // The stamp is taken only once the pool has nothing left in use;
                        // AutoShutdownPool measures idle time from it. For example, a stamp at 100
                        // s and a check at 401 s gives 301 > 300, so the pool is shut down.
                        rGameObjectPoolIndicationRef.OwnedPool._mLastReturnToPoolManagerTime = Time.realtimeSinceStartup;
                    }
                }
            }
        }
        // Cleared after the loop rather than during it, so the index-based walk sees every entry
        // queued before this call.
        mDiscardGameObjectList.Clear();
    }

    public static DummyGameObjectPoolManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DummyGameObjectPoolManager();
            }
            return _mInstance;
        }
    }

    public  void Init()
    {
        // Each call creates another root object and helper and overwrites the static reference;
        // pools built earlier keep the Owner they were given.
        mGameObjectPoolManagerRootObjectRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mGameObjectPoolManagerRootObjectRef, mGameObjectPoolRootName);

        cAutoDummyGameObjectPoolManagerFreeHelper _cDummyAutoGameObjectPoolManagerFreeHelperRef = mGameObjectPoolManagerRootObjectRef.AddComponent<cAutoDummyGameObjectPoolManagerFreeHelper>();
        _cDummyAutoGameObjectPoolManagerFreeHelperRef.mGameObjectPoolManagerRef = this;
        // From here on, the helper's Update drives ProcessAllDiscardGameObject every frame, and
        // its coroutines drive the timed cleanup.
        _cDummyAutoGameObjectPoolManagerFreeHelperRef.StartAutoFree();
    }

    public  void ClearAllPool()
    {

        KillAllUnusedPool();

    }
    /// <summary>
    /// Drops every pool not in use, whatever its idle time. Started pools are shut down first.
    /// Names are gathered and removed after each inner enumeration, because removing keys while
    /// enumerating a Dictionary throws InvalidOperationException.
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
        // Unlike AutoShutdownPool, this pushes nothing onto the stack, and it also empties the
        // stack, so later SpawnPool calls build fresh pools.
        mDiscardPoolStack.Clear();
    }
    public void AutoShutdownPool()
    {
        // Automatic shutdown is suspended completely while the dispatcher is in challenge mode.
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
                // A pool is closed only if it is started, has nothing in use and has been idle
                // longer than mAutoShutDownGameObjectPoolTimeLenght in real time.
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
                    // The closed pool object is kept for reuse by SpawnPool before its name is
                    // removed; it must be read from the dictionary before Remove.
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
            // The bound Count / 2 is re-read after each Pop. With 4 pools, one is popped (i=0:
            // 0<2; i=1: 1<1 stops). With 6 pools, two are popped.
            for (int i = 0; i < mDiscardPoolStack.Count / 2; i++)
            {
                mDiscardPoolStack.Pop();
            }
        }
        else
        {
            // A stack holding zero or one pool is emptied entirely.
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

        // The filter makes repeated calls for the same object queue it only once; the object is
        // still deactivated each time.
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
                // The actual Destroy happens here, on the helper's coroutine schedule, not when
                // DestoryGameObject is called.
                UnityEngine.Object.Destroy(mDestoryGameObjects[i]);
            }
            mDestoryGameObjects.Clear();
            mDestoryGameObjectsFilter.Clear();
        }
    }

}

/// <summary>
/// MonoBehaviour living on the manager's root object. It turns the manager's cleanup methods into
/// per-frame and periodic work, and needs mGameObjectPoolManagerRef set before StartAutoFree or
/// Update runs.
/// </summary>
public class cAutoDummyGameObjectPoolManagerFreeHelper : MonoBehaviour
{
    public DummyGameObjectPoolManager mGameObjectPoolManagerRef;
    public void StartAutoFree()
    {

        StartCoroutine(AutoShutdownPool());
        StartCoroutine(AutoDestoryPool());
        StartCoroutine(AutoKillDestoryGameObject());
    }
    System.Collections.IEnumerator AutoShutdownPool()
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, while the idle test inside AutoShutdownPool uses
            // real time since startup.
            yield return new WaitForSeconds(DummyGameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoShutdownPool();
        }
    }
    /// <summary>
    /// 自动销毁池管理，自动检查池是否需要销毁管理。
    /// </summary>
    /// <returns></returns>
    System.Collections.IEnumerator AutoDestoryPool()
    {
        while (true)
        {
            yield return new WaitForSeconds(DummyGameObjectPoolManager.mAutoDestoryPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoDestoryPool();
        }
    }
    System.Collections.IEnumerator AutoKillDestoryGameObject()
    {
        while (true)
        {
            // Yields the ticker as a plain float rather than a WaitForSeconds like the two
            // coroutines above; each resumption flushes the whole destroy queue.
            yield return (float)DummyGameObjectPoolManager.mAutoDestoryGameObjectTimeTicker;
            DummyGameObjectPoolManager.KillAllDestoryGameObject();
        }
    }


    void Update()
    {
        // Returning discarded objects once per frame lets Discard be called freely during the
        // frame without changing pool contents mid-frame.
        mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();
    }
}
