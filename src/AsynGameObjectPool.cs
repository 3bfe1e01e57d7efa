/*
 * Pools clones of one prefab that is loaded asynchronously through ResourceModule. StartPool
 * builds a holder object with a timed AsynAutoGameObjectPoolFreeHelper and requests the load.
 * AsynLoadCompleted then stores the loaded object as the seed that GetInstance clones. Idle
 * instances sit in two parallel stacks, one of objects and one of their GameObjectPoolIndication
 * markers, and every push and pop keeps the two in step; mObjectInstanceList holds every instance
 * created, idle or handed out. Discard takes an instance back, while AutoFree, ClearPool and
 * ShutdownPool shrink or tear down the pool.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class AsynGameObjectPool : GameObjectPoolInterface
{
    #region 属性接口区域
    //该对象池是否准备好
    public bool PoolIsReady
    {
        // True only after StartPool and a completed load; it is false while loading, after
        // ShutdownPool, or when the load produced no object.
        get
        {
            //使用对象池子上的静态数据成员
            return mPoolIsStarted && !AsynLoadIsProcess && _mSourceSeedObject != null;
        }
    }
    #endregion
    #region 业务逻辑接口区域
    /// <summary>
    /// Hands out an idle instance, cloning the seed when none is idle, and returns null until the
    /// seed has loaded. The object comes back inactive and parented under the holder, so the caller
    /// activates and places it; each successful call adds one to the user count that Discard
    /// subtracts.
    /// </summary>
    public GameObject GetInstance()
    {
        //业务逻辑....
        if (AsynLoadIsProcess)
        {
            //可能需要载入资源制作物体实例.
            return null;
        }
        if (_mSourceSeedObject == null)
        {
            return null;
        }
        //业务逻辑....
        //从栈顶获取空闲浮出对象.
        if (mAvailableObjectStack.Count == 0)
        {
            //业务逻辑....
            //不存在具备条件的空闲可用浮出对象，则实例化一个.
            GameObject _instance = UnityEngine.Object.Instantiate(_mSourceSeedObject) as GameObject;
            //业务逻辑....
            //设置游戏对象和实例附属的空闲浮出对象检查器组件都不活跃.
            if (_instance.gameObject.activeSelf)
            {
                _instance.gameObject.SetActive(false);
            }
            //业务逻辑....
            GameObjectPoolIndication _instanceFlag = _instance.GetComponent<GameObjectPoolIndication>();
            if (_instanceFlag == null)
            {
                _instanceFlag = _instance.AddComponent<GameObjectPoolIndication>();
            }
            //业务逻辑....
            _instanceFlag.OwnedPool = this;
            //业务逻辑....
            _instance.name = mPrefabName;
            //业务逻辑....
            _instance.transform.parent = mAutoGameObjectPoolFree.transform;
            //业务逻辑....
            //使物体实例跨场景不被清除，仿佛一家独大的样子.
            GameObject.DontDestroyOnLoad(_instance);
            //业务逻辑....
            //标记浮出对象组件，并进栈.
            mObjectInstanceList.Add(_instance);
            // The new clone is pushed and then popped straight away below, so it goes to the
            // caller without ever sitting idle.
            mAvailableObjectStack.Push(_instance);
            mAvailableObjectPoolFlagStack.Push(_instanceFlag);
        }
        //业务逻辑....
        //标记浮出对象组件的使用，栈顶弹出对象提供使用.
        _mPoolUserCount++;

        // The two stacks are popped together, so the marker popped here belongs to the instance
        // popped on the next line.
        mAvailableObjectPoolFlagStack.Pop().mIsUsing = true;
        return mAvailableObjectStack.Pop();
    }
    /// <summary>
    /// Called from the manager's ProcessAllDiscardGameObject after the marker has detached the
    /// object from its parent; pushing object and marker together keeps both stacks aligned for the
    /// next GetInstance.
    /// </summary>
    public override void Discard(GameObject instance, GameObjectPoolIndication _flag)
    {
        //业务逻辑....
        //设置游戏物体为未使用状态
        //业务逻辑....
        //设置池子使用计数.
        instance.transform.parent = mAutoGameObjectPoolFree.transform;
        //业务逻辑....
        //废弃物体进栈.
        mAvailableObjectPoolFlagStack.Push(_flag);
        mAvailableObjectStack.Push(instance);
        //业务逻辑....
        _flag.mIsUsing = false;
        _mPoolUserCount--;
    }
    #endregion
    #region 对象池内部处理区域
    /// <summary>
    /// Requests the prefab load and marks it in flight. It returns false without making a request
    /// when name or type is unset, or when ResourceModule answers with its error id. Any earlier
    /// request still recorded is cancelled first.
    /// </summary>
    bool StartAsynLoad()
    {
        //异常情况处理 
        if (mPrefabName == string.Empty 
            || mPrefabType == ResType.T_UnkownType)
        {
            return false;
        }
        //业务逻辑....
        if (mAsynID != ResourceModule.ErrorAsynLoadUniqueID)
        {
            ResourceModule.CancleAsynLoad(mAsynID);
        }
        //异常情况处理
        //向ResourceModule分派一个异步加载业务.
        this.mAsynID = ResourceModule.AsynLoadGameObject(mPrefabName,mPrefabType, AsynLoadCompleted);
        //异常情况处理.
        if (mAsynID == ResourceModule.ErrorAsynLoadUniqueID)
        {
            return false;
        }
        //业务逻辑....
        mAsynLoadIsProcess = true;
        return true;
    }
    #endregion
    #region 对象池构建、销毁、清理、用户数据成员变更通知接口区域
    /// <summary>
    /// Resets the pool for a prefab and starts it; the manager also uses it to restart a pool
    /// popped from its reuse stack. AsynGameObjectPoolManager.Init must already have built the root
    /// object, because the holder is parented to it below. The pool counts as started at once, but
    /// the bool from StartAsynLoad is ignored, so a failed request leaves a started pool with no
    /// seed and PoolIsReady false.
    /// </summary>
    public void StartPool(string prefabName, ResType resType)
    {
        //异常情况处理.
        if (_mSourceSeedObject != null)
        {
            UnityEngine.Object.Destroy(_mSourceSeedObject);
        }
        _mSourceSeedObject = null;        
        //业务逻辑....
        mAsynLoadIsProcess = false;
        //业务逻辑....
        mPrefabName = prefabName;
        mPrefabType = resType;
        //异常情况处理.
        if (mAutoGameObjectPoolFree != null)
        {
            // DestroyImmediate removes the old holder and its idle children before the list is
            // pruned on the next lines; Unity's == null is true for destroyed objects.
            UnityEngine.Object.DestroyImmediate(mAutoGameObjectPoolFree);
            // Idle instances were children of the old holder and are gone now; instances still in
            // use stay listed and return to the stacks when discarded.
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            mObjectInstanceList.RemoveAll(o => o == null);
        }
        //业务逻辑....
        //构建池子自由分配父亲节点.
        mAutoGameObjectPoolFree = new GameObject();
        
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoGameObjectPoolFree, mPrefabName);
        //构建池子自由分配父亲节点自由回收帮助器,并挂在自由分配父亲节点上.
        AsynAutoGameObjectPoolFreeHelper _helper = mAutoGameObjectPoolFree.AddComponent<AsynAutoGameObjectPoolFreeHelper>();
        //业务逻辑....
        _helper.mGameObjectObjectPoolRef = this;
        // The trim interval gets a random extra of 0 to 60 s so pools started together do not trim
        // on the same tick; for example 180 + 37.5 gives 217.5 s.
        _helper.mAutoGameObjectPoolFreeTimeLenght = mAutoGameObjectPoolFreeTimeLenght + UnityEngine.Random.Range(0, AsynGameObjectPool.mAutoGameObjectPoolFreeTimeLenghtRandomRange);
        //业务逻辑
        mAutoGameObjectPoolFree.transform.parent = AsynGameObjectPoolManager.mGameObjectPoolManagerRootObjectRef.transform;
        //业务逻辑，开始异步加载逻辑
        StartAsynLoad();
        //开始自由回收处理.
        _helper.StartAutoFree();
        //业务逻辑，开始对象池服务.
        mPoolIsStarted = true;
    }
    /// <summary>
    /// Cancels any load, destroys the seed, the holder and every listed instance, including ones
    /// still handed out, then records the shutdown time. The user count is left as it is.
    /// </summary>
    public void ShutdownPool()
    {
        //业务逻辑，停止异步加载逻辑.
        if (mAsynID != ResourceModule.ErrorAsynLoadUniqueID)
        {
            ResourceModule.CancleAsynLoad(mAsynID);
            mAsynID = ResourceModule.ErrorAsynLoadUniqueID;
            mAsynLoadIsProcess = false;
        }
        //业务逻辑，摧毁物体实例实例.
        if (_mSourceSeedObject != null)
        {
            UnityEngine.Object.Destroy(_mSourceSeedObject);
        }
        _mSourceSeedObject = null;
        //业务逻辑，关闭对象池服务.
        mPoolIsStarted = false;
        //业务逻辑，清理池子的数据.
        mPrefabName = string.Empty;
        mPrefabType = ResType.T_UnkownType;
        //业务逻辑....
        mAvailableObjectStack.Clear();
        mAvailableObjectPoolFlagStack.Clear();
        //业务逻辑...
        //摧毁物体实例实例.
        if (mObjectInstanceList.Count > 0)
        {
            for (int i = 0; i < mObjectInstanceList.Count; i++)
            {
                GameObject.DestroyObject(mObjectInstanceList[i]);
            }
            mObjectInstanceList.Clear();
        }
        GameObject.DestroyObject(mAutoGameObjectPoolFree);
        mAutoGameObjectPoolFree = null;
        //业务逻辑....
        //对象池用户为0,并且可以安全关闭服务.记录当前时间
        _mPoolShutDownTime = Time.realtimeSinceStartup;
    }
    /// <summary>
    /// Called by the holder's helper on its timer. It does nothing while cGameChiefDispatcher is in
    /// CHALLENGEMODESTATE, with one instance or fewer, or while any instance is handed out;
    /// otherwise it keeps the first half of the list. With 7 instances, half is 3, so indices 3 to
    /// 6 are destroyed and 3 remain; with exactly 2, the second is destroyed and 1 remains.
    /// </summary>
    public void AutoFree()
    {
		if(cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
		{
			return;
		}
        //异常情况.
        if (mObjectInstanceList.Count <= 1)
        {
            return;
        }
        //异常情况.
        //业务逻辑....
        if (mAvailableObjectStack.Count == mObjectInstanceList.Count)
        {
            //业务逻辑....
            //销毁半数以上的实例
            if (mObjectInstanceList.Count > 2)
            {
                int _halfObjectInstanceCount = mAvailableObjectStack.Count / 2;
                for (int i = _halfObjectInstanceCount; i < mObjectInstanceList.Count; i++)
                {
                    GameObject.Destroy(mObjectInstanceList[i]);
                }
                //业务逻辑....
                mObjectInstanceList.RemoveRange(_halfObjectInstanceCount, mObjectInstanceList.Count - _halfObjectInstanceCount);
            }
            else
            {
                GameObject.Destroy(mObjectInstanceList[1]);
                mObjectInstanceList.RemoveAt(1);
            }
            //业务逻辑...
            //重构物体实例栈和浮出对象组件栈.
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            //业务逻辑...
            //初始化浮出对象组件栈和物体实例栈.
            for (int i = 0; i < mObjectInstanceList.Count; i++)
            {
                mAvailableObjectStack.Push(mObjectInstanceList[i]);
                mAvailableObjectPoolFlagStack.Push(mObjectInstanceList[i].GetComponent<GameObjectPoolIndication>());
            }
        }
    }
    /// <summary>
    /// Cancels any pending load, then destroys the instances only if none is handed out. The seed
    /// and holder are kept, so a loaded pool can clone again right away.
    /// </summary>
    public void ClearPool()
    {
        //异常情况
        if (mAsynID != ResourceModule.ErrorAsynLoadUniqueID)
        {
            ResourceModule.CancleAsynLoad(mAsynID);
            mAsynLoadIsProcess = false;
            mAsynID = ResourceModule.ErrorAsynLoadUniqueID;
        }
        //业务逻辑....清理池子的用户成员数据
        if (mObjectInstanceList.Count > 0
            && mAvailableObjectStack.Count == mObjectInstanceList.Count)
        {
            for (int i = 0; i < mObjectInstanceList.Count; i++)
            {
                UnityEngine.Object.Destroy(mObjectInstanceList[i]);
            }
            mObjectInstanceList.Clear();
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
        }
    }
    #endregion
    #region 异步加载器完成回调
    public bool AsynLoadIsProcess
    {
        get
        {
            return mAsynLoadIsProcess;
        }
    }
    /// <summary>
    /// ResourceModule callback that installs the loaded object as the seed. A null result leaves
    /// the in-flight flag and id set, so the pool stays not ready and GetInstance keeps returning
    /// null.
    /// </summary>
    public void AsynLoadCompleted(GameObject _instance,
                                                UnityEngine.Object _asset,
                                                ResType _type,
                                                string _assetName,
                                                uint _asynID)
    {
        if (_instance == null)
        {
            return;
        }

        _mSourceSeedObject = _instance;
        _mSourceSeedObject.name = mPrefabName;
        //业务逻辑....
        //设置游戏对象和实例附属的空闲浮出对象检查器组件都不活跃.
        if (_mSourceSeedObject.gameObject.activeSelf)
        {
            // The seed is kept inactive so it never runs in the scene and its clones start
            // inactive too.
            _mSourceSeedObject.SetActive(false);
        }
        //业务逻辑....
        _mSourceSeedObject.transform.parent = mAutoGameObjectPoolFree.transform;
        //业务逻辑....
        //使物体实例跨场景不被清除，仿佛一家独大的样子.
        GameObject.DontDestroyOnLoad(_mSourceSeedObject);
        //业务逻辑....
        mAsynLoadIsProcess = false;
        mAsynID = ResourceModule.ErrorAsynLoadUniqueID;
    }
    #endregion

    #region 对象池服务内部数据成员
    private GameObject _mSourceSeedObject = null;
    string mPrefabName = string.Empty;
    ResType mPrefabType = ResType.T_UnkownType;
    Stack<GameObject> mAvailableObjectStack = new Stack<GameObject>();
    Stack<GameObjectPoolIndication> mAvailableObjectPoolFlagStack = new Stack<GameObjectPoolIndication>();
    public  float mAutoGameObjectPoolFreeTimeLenght = 3 * 60;
    private static readonly float mAutoGameObjectPoolFreeTimeLenghtRandomRange = 60;
    public GameObject mAutoGameObjectPoolFree = null;
    /// <summary>
    /// Every live instance, idle or handed out; AutoFree and ClearPool compare its count with the
    /// idle stack to tell whether any is in use.
    /// </summary>
    private List<GameObject> mObjectInstanceList = new List<GameObject>();
    private uint mAsynID = ResourceModule.ErrorAsynLoadUniqueID;
    private bool mAsynLoadIsProcess = false;
    #endregion
}
