/*
 * Keeps every AsynGameObjectPool in static dictionaries keyed by resource type and then prefab
 * name, creating a pool on the first request for a pair. Handed-back objects are queued and only
 * returned to their pools in ProcessAllDiscardGameObject, which the helper component built by Init
 * calls every frame. The same helper periodically shuts down pools left unused and trims the stack
 * of shut-down pools kept for reuse. A separate queue defers destruction of other objects until
 * KillAllDestoryGameObject. Init must run before any pool is requested, because every pool's
 * holder is parented to its root.
 */
using System.Collections.Generic;

using UnityEngine;

public class AsynGameObjectPoolManager : iMemoryEventInterface
{
    
    #region 静态内部数据成员

    public static bool DisbalePreloadProcessFlag = false;
    private static AsynGameObjectPoolManager _mInstance = null;
    public static GameObject mGameObjectPoolManagerRootObjectRef = null;
    public static string mGameObjectPoolRootName = "AsynGamePoolRoot";
    private static Dictionary<ResType, Dictionary<string, AsynGameObjectPool>> mGameObjectPoolDict = new Dictionary<ResType, Dictionary<string, AsynGameObjectPool>>();
    /// <summary>
    /// Pools that were shut down and unregistered, kept so SpawnPool can restart one instead of
    /// allocating a new one.
    /// </summary>
    private static Stack<AsynGameObjectPool> mDiscardPoolStack = new Stack<AsynGameObjectPool>();
    private static List<GameObject> mDiscardGameObjectList = new List<GameObject>();
    public static float mAutoCheckGameObjectPoolTimeLenght = 3 * 60; 
    public static float mAutoDestoryPoolTimeLenght = 5 * 60;
    public static uint mAutoDestoryGameObjectTimeTicker = 20;
    /// <summary>
    /// Seconds a started pool must stay unused before AutoShutdownPool shuts it down.
    /// </summary>
    public static float mAutoShutDownGameObjectPoolTimeLenght= 5 * 60;              
    private static List<GameObject> mDestoryGameObjects = new List<GameObject>();
    private static Dictionary<GameObject,GameObject> mDestoryGameObjectsFilter = new Dictionary<GameObject,GameObject>();

    #endregion

    #region  外部接口
    //查询预加载请求执行状态,当prefabName和prefabType一致的情况下,此访问为全局同步请求标示
    public bool PoolIsReady(string prefabName,ResType prefabType = ResType.T_UnkownType)
    {
        //异常情况处理
        if (string.IsNullOrEmpty(prefabName))
        {
            return false;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return false;
        }
        //业务逻辑...
        //开始一项对象池服务.
        AsynGameObjectPool _pool = SpawnPool(prefabName,prefabType);
        // SpawnPool starts a missing pool, so the first call for a pair begins the load and
        // returns false; callers poll until it turns true.
        return _pool.PoolIsReady;
    }
    /// <summary>
    /// Returns null while the pool's load is in flight, so like PoolIsReady the first call only
    /// starts the pool. The object comes back inactive and is handed back through Discard.
    /// </summary>
    public GameObject GetObject(string prefabName,ResType prefabType = ResType.T_UnkownType)
    {
        //异常情况处理
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return null;
        }
        //业务逻辑...
        //开始一项对象池服务.
        AsynGameObjectPool _pool = SpawnPool(prefabName,prefabType);
        return _pool.GetInstance();
    }
    //清空对象池
    public void ClearAllPool()
    {
        KillAllUnusedPool();
    }
    //摧毁对象池
    public void KillAllUnusedPool()
    {
        //异常情况
        if (mGameObjectPoolDict.Count == 0)
        {
            return ;
        }
        //业务逻辑...
        List<string> _discardPoolNameList = new List<string>();
        // Pools with a zero user count are shut down if started and unregistered, while pools in
        // use survive. Names are collected and removed after each inner loop, because removing
        // from a Dictionary during foreach throws. Emptied type dictionaries stay, and the reuse
        // stack is dropped afterwards.
        foreach (ResType _type in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, AsynGameObjectPool> _poolDict = mGameObjectPoolDict[_type];
            foreach (string _name in _poolDict.Keys)
            {
                AsynGameObjectPool _pool = _poolDict[_name];
                if (!_pool.PoolIsUsing)
                {
                    if (_pool.PoolIsStarted)
                    {
                        _pool.ShutdownPool();
                    }
                    _discardPoolNameList.Add(_name);
                }
            }
            //业务逻辑...
            if (_discardPoolNameList.Count > 0)
            {
                for (int i = 0; i < _discardPoolNameList.Count; i++)
                {
                    _poolDict.Remove(_discardPoolNameList[i]);
                }
            }
            _discardPoolNameList.Clear();
        }
        //业务逻辑...
        mDiscardPoolStack.Clear();
    }
    //丢弃对象.
    public void Discard(GameObject obj)
    {
        // Queues the object instead of returning it at once; deactivating it now hides it this
        // frame, and the pool gets it back at the next ProcessAllDiscardGameObject.
        if (obj == null)
        {
            return;
        }
        if (obj.gameObject.activeSelf)
        {
            obj.gameObject.SetActive(false);
        }
        mDiscardGameObjectList.Add(obj);
    }
    //处理平帧处理残留的游戏对象
    public void ProcessAllDiscardGameObject()
    {
        if (mDiscardGameObjectList.Count == 0)
        {
            return;
        }
        // Objects without a marker or without an owning pool are destroyed; the rest are detached
        // from their parent first and then handed to their pool.
        for (int i = 0; i < mDiscardGameObjectList.Count; i++)
        {
            GameObject _justDiscardedObject = mDiscardGameObjectList[i];
            GameObjectPoolIndication _flag = _justDiscardedObject.GetComponent<GameObjectPoolIndication>();
            if (_flag == null)
            {
                GameObject.Destroy(_justDiscardedObject);
                continue;
            }
            //处理父对象,负责回收的时候移除子节点,否则会将引用"挟持",使的池子无法有效回收.
            _flag.DetachParent();
            //业务逻辑...
            if (_flag.OwnedPool == null)
            {
                GameObject.Destroy(_justDiscardedObject);
                continue;
            }
            _flag.OwnedPool.Discard(_justDiscardedObject, _flag);
            if (!_flag.OwnedPool.PoolIsUsing)
            {
                // Recorded only when the pool has no users left; AutoShutdownPool measures idle
                // time from this value.
                _flag.OwnedPool._mLastReturnToPoolManagerTime = Time.realtimeSinceStartup;
            }
        }
        mDiscardGameObjectList.Clear();
    }
    //自动回收对象池
    public void AutoShutdownPool()
    {
        //异常情况.
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }
        if (mGameObjectPoolDict.Count == 0)
        {
            return ;
        }
        //业务逻辑...
        List<string> _discardPoolNameList = new List<string>();
        // Only started, unused pools with no load in flight are considered. Example: a last return
        // at 100 s and a check at 430 s give 330 > 300, so the pool is shut down. A pool that has
        // never had an object returned still holds 0, or its time from an earlier use, so it
        // qualifies at the first check past that mark.
        foreach (ResType _type in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, AsynGameObjectPool> _poolDict = mGameObjectPoolDict[_type];
            foreach (string _name in _poolDict.Keys)
            {
                AsynGameObjectPool _pool = _poolDict[_name];
                if (!_pool.PoolIsUsing && _pool.PoolIsStarted)
                {
                    if (_pool.AsynLoadIsProcess)
                    {
                        continue;
                    }
                    //业务逻辑...
                    //长时间未有使用,废除.
                    if (Time.realtimeSinceStartup - _pool._mLastReturnToPoolManagerTime > mAutoShutDownGameObjectPoolTimeLenght)
                    {
                        _pool.ShutdownPool();
                        _discardPoolNameList.Add(_name);
                    }
                }
            }
            //业务逻辑...
            if (_discardPoolNameList.Count > 0)
            {
                for (int i = 0; i < _discardPoolNameList.Count; i++)
                {
                    // Shut-down pools are pushed for SpawnPool to reuse before they are
                    // unregistered.
                    mDiscardPoolStack.Push(_poolDict[_discardPoolNameList[i]]);
                    _poolDict.Remove(_discardPoolNameList[i]);
                }
            }
            _discardPoolNameList.Clear();
        }
    }
    //自动摧毁长时间不使用的对象池.
    public void AutoDestoryPool()
    {
        //业务逻辑...
        //保留一半用于快速复用池子的资源.
        if (mDiscardPoolStack.Count > 1)
        {
            // Pops the top half, rounded down: with 5 pools it pops 2 and keeps 3, and a single
            // pool is cleared by the else branch. Popped pools were already shut down, so only
            // references are dropped.
            int _halfPoolCount = mDiscardPoolStack.Count / 2;
            for (int i = 0; i < _halfPoolCount; i++)
            {
                mDiscardPoolStack.Pop();
            }
        }
        else
        {
            mDiscardPoolStack.Clear();
        }
    }
    //摧毁一个游戏物体的接口
    public static void DestoryGameObject(GameObject _obj)
    {
        // Deactivates the object now and queues it once for KillAllDestoryGameObject; the filter
        // dictionary turns a second call for the same object into a deactivation only.
        if (_obj == null)
        {
            return;
        }
        if (_obj.gameObject.activeSelf)
        {
            _obj.gameObject.SetActive(false);
        }
        if (!mDestoryGameObjectsFilter.ContainsKey(_obj))
        {
            mDestoryGameObjects.Add(_obj);
            mDestoryGameObjectsFilter.Add(_obj,_obj);
        }
    }
    //杀掉所有即将摧毁的游戏物体
    public static void KillAllDestoryGameObject()
    {
        // Destroys every queued object and resets the filter, so the next frame starts with empty
        // queues.
        if (mDestoryGameObjects.Count > 0)
        {
            for (int i = 0; i < mDestoryGameObjects.Count; i++)
            {
                GameObject.Destroy(mDestoryGameObjects[i]);
            }
            mDestoryGameObjects.Clear();
            mDestoryGameObjectsFilter.Clear();
        }
    }

    #endregion

    #region 供Unity层创建唯一的单实例使用.
    public static AsynGameObjectPoolManager Instance
    {
        get
        {
            // A lazily created plain object; Init must still be called separately to build the
            // root and its helper.
            if (_mInstance == null)
            {
                _mInstance = new AsynGameObjectPoolManager();
            }
            return _mInstance;
        }
    }
    #endregion

    #region 内部状态使用
    public void Init()
    {
        //构建对象池管理器根节点.
        mGameObjectPoolManagerRootObjectRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mGameObjectPoolManagerRootObjectRef, mGameObjectPoolRootName);
        //构建对象池管理器根节点的自动回收清道夫助手,并为之提供组件运行环境.
        cAutoAsynGameObjectPoolManagerFreeHelper _helper =
            mGameObjectPoolManagerRootObjectRef.AddComponent<cAutoAsynGameObjectPoolManagerFreeHelper>();
        _helper.mGameObjectPoolManagerRef = this;
        // Starts the timed shutdown, reuse-trim and destroy-flush coroutines; the helper's Update
        // also flushes the discard queue every frame.
        _helper.StartAutoFree();
    }
    /// <summary>
    /// Returns the registered pool for the pair, or registers one, taking a pool from the reuse
    /// stack before allocating. Pools on that stack were shut down, so they restart through
    /// StartPool with the new prefab.
    /// </summary>
    AsynGameObjectPool SpawnPool(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        //业务逻辑...
        //分配一个空的游戏对象池
        Dictionary<string,AsynGameObjectPool> _poolDict = null;
        if (mGameObjectPoolDict.ContainsKey(prefabType))
        {
            _poolDict = mGameObjectPoolDict[prefabType];
            if (_poolDict.ContainsKey(prefabName))
            {
                return _poolDict[prefabName];
            }
        }
        else
        {
            _poolDict = new Dictionary<string,AsynGameObjectPool>();
            mGameObjectPoolDict.Add(prefabType,_poolDict);
        }
        AsynGameObjectPool _reallyNewOrUsingPool = null;
        if (mDiscardPoolStack.Count > 0)
        {
            _reallyNewOrUsingPool = mDiscardPoolStack.Pop();
        }
        else
        {
            _reallyNewOrUsingPool = new AsynGameObjectPool();
        }
        _poolDict.Add(prefabName, _reallyNewOrUsingPool);
        //业务逻辑...
        if (!_reallyNewOrUsingPool.PoolIsStarted)
        {
            //开始一个缓冲池.
            _reallyNewOrUsingPool.StartPool(prefabName,prefabType);
        }
        return _reallyNewOrUsingPool;
    }
    /// <summary>
    /// Shuts down and unregisters one pool and keeps it for reuse. The pair must be registered,
    /// since the dictionary indexers throw KeyNotFoundException otherwise.
    /// </summary>
    void DiscardPool(string prefabName, ResType prefabType = ResType.T_UnkownType)
    {
        //异常情况处理.
        if (prefabName == string.Empty)
        {
            return;
        }
        if (prefabType == ResType.T_UnkownType)
        {
            return;
        }
        //业务逻辑...
        Dictionary<string, AsynGameObjectPool> _poolDict = mGameObjectPoolDict[prefabType];
        AsynGameObjectPool _pool = _poolDict[prefabName];
        if (_pool.PoolIsStarted)
        {
            //不然还残留的有小游戏物体实例.
            _pool.ShutdownPool();
        }
        mDiscardPoolStack.Push(_pool);
        _poolDict.Remove(prefabName);
    }
    /// <summary>
    /// Unlike KillAllUnusedPool, this also shuts down pools still in use, destroying instances that
    /// callers hold, and then drops the reuse stack.
    /// </summary>
    public void KillAllPool()
    {
        //异常情况处理.
        if (mGameObjectPoolDict.Count == 0)
        {
            return;
        }
        //业务逻辑...
        List<string> _discardPoolNameList = new List<string>();
        foreach (ResType _type in mGameObjectPoolDict.Keys)
        {
            Dictionary<string, AsynGameObjectPool> _poolDict = mGameObjectPoolDict[_type];
            foreach (string _name in _poolDict.Keys)
            {
                AsynGameObjectPool _pool = _poolDict[_name];
                if (_pool.PoolIsStarted)
                {
                    //不然还残留的有小游戏物体实例.
                    _pool.ShutdownPool();
                }
                _discardPoolNameList.Add(_name);
            }
            //业务逻辑...
            if (_discardPoolNameList.Count > 0)
            {
                for (int i = 0; i < _discardPoolNameList.Count; i++)
                {
                    _poolDict.Remove(_discardPoolNameList[i]);
                }
            }
            _discardPoolNameList.Clear();
        }
        //业务逻辑...
        mDiscardPoolStack.Clear();
    }
    #endregion
}
