/*
 * Pools clones of one prefab loaded through ResourceModule, handing them out and taking them back
 * under a per-pool holder object. StartPool must run after Owner is set. It rebuilds the holder
 * under Owner, loads a seed copy that clones are made from, and starts a
 * cAutoGameObjectPoolFreeHelper whose coroutine periodically calls AutoFree to trim idle clones.
 * Each clone carries a GameObjectPoolIndication that points back to this pool and records whether
 * the clone is out. LockPool and UnlockPool pause and resume the trimming, and ShutdownPool, which
 * is ignored while locked, destroys everything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cGameObjectPool : GameObjectPoolInterface
{
    private string mPrefabName = string.Empty;
    private ResType mPrefabType = ResType.T_UnkownType;
    private GameObject _mSourceSeedObject = null;

    /// <summary>
    /// Idle instances and their flags are pushed and popped in step, so the top of each stack
    /// belongs to the same object.
    /// </summary>
    private Stack<GameObject> mAvailableObjectStack = new Stack<GameObject>();
    private Stack<GameObjectPoolIndication> mAvailableObjectPoolFlagStack = new Stack<GameObjectPoolIndication>();

    /// <summary>
    /// Holds every live clone, idle or handed out; trimming and shutdown work from this list.
    /// </summary>
    private List<GameObject> mObjectInstanceList = new List<GameObject>();
    public GameObject Owner = null;
    public GameObject mAutoGameObjectPoolFree = null;

    /// <summary>
    /// Base interval for AutoFree. StartPool adds a random 0 to 30 s, so with the defaults each
    /// pool's helper waits between 90 and 120 s.
    /// </summary>
    public float mAutoGameObjectPoolFreeTimeLenght = 90f;
    private static readonly float mAutoGameObjectPoolFreeTimeLenghtRandomRange = 30f;

    public GameObject GetInstance()
    {
        // No seed means the pool was never started, was shut down, or its prefab failed to load;
        // callers get null.
        if (_mSourceSeedObject == null)
        {
            return null;
        }

        // The pool grows one clone at a time, and only when no idle clone is left. The new clone
        // is pushed and then popped below like any other.
        if (mAvailableObjectStack.Count == 0)
        {
            GameObject _newInstance = (GameObject)Object.Instantiate(_mSourceSeedObject);
            if (_newInstance.activeSelf == true)
            {
                _newInstance.SetActive(false);
            }

            GameObjectPoolIndication _flag = _newInstance.GetComponent<GameObjectPoolIndication>();
            if(_flag == null)
            {
                _flag = _newInstance.AddComponent<GameObjectPoolIndication>();
            }

            _flag.OwnedPool = this;
            _newInstance.name = mPrefabName;
            // Idle clones live under the holder, so destroying the holder in StartPool removes
            // them too.
            _newInstance.transform.parent = mAutoGameObjectPoolFree.transform;

            Object.DontDestroyOnLoad(_newInstance);
            mObjectInstanceList.Add(_newInstance);

            mAvailableObjectStack.Push(_newInstance);
            mAvailableObjectPoolFlagStack.Push(_flag);
        }

        ++_mPoolUserCount;
        // Marking the flag lets Discard reject a second return of the same instance.
        mAvailableObjectPoolFlagStack.Pop().mIsUsing = true;

        return mAvailableObjectStack.Pop();
    }

    /// <summary>
    /// Reparents the instance under the holder but leaves its active state as the caller left it.
    /// </summary>
    public override void Discard(GameObject instance, GameObjectPoolIndication _flag)
    {
        if (instance == null || _flag.mIsUsing == false)
        {
            return;
        }

        instance.transform.parent = mAutoGameObjectPoolFree.transform;
        mAvailableObjectPoolFlagStack.Push(_flag);
        mAvailableObjectStack.Push(instance);
        _flag.mIsUsing = false;

        --_mPoolUserCount;

        return;
    }

    /// <summary>
    /// Returns false without loading when no prefab is set. StartPool ignores the result, so a
    /// failed load leaves GetInstance returning null.
    /// </summary>
    private bool CreateSeedInstance()
    {
        if (mPrefabName == string.Empty || mPrefabType == ResType.T_UnkownType)
        {
            return false;
        }

        _mSourceSeedObject = ResourceModule.LoadGameObject(mPrefabName, mPrefabType);
        if (_mSourceSeedObject == null)
        {
            return false;
        }

        _mSourceSeedObject.name = mPrefabName;
        if (_mSourceSeedObject.activeSelf == true)
        {
            _mSourceSeedObject.SetActive(false);
        }

        _mSourceSeedObject.transform.parent = mAutoGameObjectPoolFree.transform;

        Object.DontDestroyOnLoad(_mSourceSeedObject);

        return true;
    }

    /// <summary>
    /// Restarting first discards the previous seed and holder, so a pool can be pointed at another
    /// prefab.
    /// </summary>
    public void StartPool(string prefabName, ResType resType)
    {
        if (_mSourceSeedObject != null)
        {
            Object.Destroy(_mSourceSeedObject);
        }
        _mSourceSeedObject = null;

        mPrefabName = prefabName;
        mPrefabType = resType;

        if(mAutoGameObjectPoolFree != null)
        {
            // DestroyImmediate removes the old children before RemoveAll runs, so Unity's
            // overloaded null check matches them there. Clones that were not under the holder
            // survive and stay in the list.
            Object.DestroyImmediate(mAutoGameObjectPoolFree);
            // Idle instances were children of the old holder and are gone now.
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();
            mObjectInstanceList.RemoveAll(o => o == null);
        }

        mAutoGameObjectPoolFree = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoGameObjectPoolFree, mPrefabName);
        cAutoGameObjectPoolFreeHelper _autoGameObjectPoolFreeHelper = mAutoGameObjectPoolFree.AddComponent<cAutoGameObjectPoolFreeHelper>();
        
        _autoGameObjectPoolFreeHelper.mGameObjectObjectPoolRef = this;
        // The random jitter keeps pools started in the same frame from trimming in the same frame.
        float _autoGameObjectPoolFreeTimeLenghtRandomRange = UnityEngine.Random.Range(0f, mAutoGameObjectPoolFreeTimeLenghtRandomRange);
        _autoGameObjectPoolFreeHelper.mAutoGameObjectPoolFreeTimeLenght = mAutoGameObjectPoolFreeTimeLenght + _autoGameObjectPoolFreeTimeLenghtRandomRange;

        // Owner must be assigned before StartPool, because the holder is parented under it.
        mAutoGameObjectPoolFree.transform.parent = Owner.transform;

        CreateSeedInstance();

        _autoGameObjectPoolFreeHelper.StartAutoFree();

        mPoolIsStarted = true;
        // Resets the lock count kept by the base class, so earlier LockPool calls no longer count.
        LockCount = 0;
    }

    public void ShutdownPool()
    {
        // A locked pool keeps all its clones and its seed.
        if (Locked == true)
        {
            return;
        }

        if (_mSourceSeedObject != null)
        {
            Object.Destroy(_mSourceSeedObject);
        }
        _mSourceSeedObject = null;

        mPoolIsStarted = false;
        mPrefabName = string.Empty;
        mPrefabType = ResType.T_UnkownType;

        mAvailableObjectStack.Clear();
        mAvailableObjectPoolFlagStack.Clear();

        // Handed-out clones are destroyed too, because they are still in the list.
        if (mObjectInstanceList.Count > 0)
        {
            for (int i = 0; i < mObjectInstanceList.Count; ++i)
            {
                Object.DestroyObject(mObjectInstanceList[i]);
            }
            mObjectInstanceList.Clear();
        }

        Object.DestroyObject(mAutoGameObjectPoolFree);
        mAutoGameObjectPoolFree = null;

        _mPoolShutDownTime = Time.realtimeSinceStartup;
    }

    public void SuspendPool()
    {
        // Acts only when every clone is idle and there are more than two. It keeps the first clone
        // and destroys the rest, so five idle clones drop to one.
        if (mObjectInstanceList.Count > 2 && mAvailableObjectStack.Count == mObjectInstanceList.Count)
        {
            for (int i = 1; i < mObjectInstanceList.Count; ++i)
            {
                Object.Destroy(mObjectInstanceList[i]);
            }

            mObjectInstanceList.RemoveRange(1, mObjectInstanceList.Count - 1);

            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();

            for (int i = 0; i < mObjectInstanceList.Count; ++i)
            {
                mAvailableObjectStack.Push(mObjectInstanceList[i]);
                mAvailableObjectPoolFlagStack.Push(mObjectInstanceList[i].GetComponent<GameObjectPoolIndication>());
            }
        }
    }

    public void AutoFree()
    {
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }

        // Halves an all-idle pool of three or more by keeping indices below Count / 2: five clones
        // keep two, and three keep one. Exactly two drops to one, and a single clone is never
        // removed, so repeated ticks shrink an idle pool toward one clone.
        if (mObjectInstanceList.Count > 1 && mAvailableObjectStack.Count == mObjectInstanceList.Count)
        {
            if (mObjectInstanceList.Count > 2)
            {
                int _toFreeStartIndex = mAvailableObjectStack.Count / 2;

                for (int i = _toFreeStartIndex; i < mObjectInstanceList.Count; ++i)
                {
                    Object.Destroy(mObjectInstanceList[i]);
                }

                mObjectInstanceList.RemoveRange(_toFreeStartIndex, mObjectInstanceList.Count - _toFreeStartIndex);
            }
            else
            {
                Object.Destroy(mObjectInstanceList[1]);
                mObjectInstanceList.RemoveAt(1);
            }

            // The stacks are rebuilt from the surviving list entries so that instances and flags
            // stay paired.
            mAvailableObjectStack.Clear();
            mAvailableObjectPoolFlagStack.Clear();

            for (int i = 0; i < mObjectInstanceList.Count; ++i)
            {
                mAvailableObjectStack.Push(mObjectInstanceList[i]);
                mAvailableObjectPoolFlagStack.Push(mObjectInstanceList[i].GetComponent<GameObjectPoolIndication>());
            }
        }
    }


    public override int InstanceCount
    {
        get
        {
            return mObjectInstanceList.Count;
        }
    }

    /// <summary>
    /// Only the unlocked-to-locked transition stops the trimming coroutine; nested calls just
    /// change the base count. The pool must be started, because this reads the holder.
    /// </summary>
    public override void LockPool()
    {
        bool tOriginalLocked = Locked;

        base.LockPool();

        if (!tOriginalLocked && Locked)
        {
            cAutoGameObjectPoolFreeHelper _autoGameObjectPoolFreeHelper = mAutoGameObjectPoolFree.GetComponent<cAutoGameObjectPoolFreeHelper>();
            _autoGameObjectPoolFreeHelper.StopAutoFree();
        }

    }

    public override void UnlockPool()
    {
        bool tOriginalLocked = Locked;

        base.UnlockPool();

        // Trimming restarts only when the last lock is released.
        if (tOriginalLocked && !Locked)
        {
            cAutoGameObjectPoolFreeHelper _autoGameObjectPoolFreeHelper = mAutoGameObjectPoolFree.GetComponent<cAutoGameObjectPoolFreeHelper>();
            _autoGameObjectPoolFreeHelper.StartAutoFree();
        }
    }
}




/// <summary>
/// Runs the per-pool trimming loop. It lives on the pool's holder, so destroying the holder stops
/// it.
/// </summary>
public class cAutoGameObjectPoolFreeHelper : MonoBehaviour
{
    public cGameObjectPool mGameObjectObjectPoolRef = null;
    private bool mAutoFreeIsRuning = false;
    public float mAutoGameObjectPoolFreeTimeLenght = 60f;

    public bool AutoFreeIsRuning
    {
        get
        {
            return mAutoFreeIsRuning;
        }
    }

    public void StartAutoFree()
    {
        if (mAutoFreeIsRuning == false)
        {
            mAutoFreeIsRuning = true;
            // Started by name because StopCoroutine with a string only stops coroutines that were
            // started that way.
            StartCoroutine("AutoFreePool");
        }
    }

    void OnDisable()
    {
        // Unity stops a component's coroutines when its object is deactivated. Clearing the flag
        // here lets StartAutoFree start the loop again afterwards.
        mAutoFreeIsRuning = false;
    }

    public void StopAutoFree()
    {
        if(mAutoFreeIsRuning)
        {
            StopCoroutine("AutoFreePool");
            mAutoFreeIsRuning = false;
        }
    }

    IEnumerator AutoFreePool()
    {
        while(true)
        {
            yield return new WaitForSeconds(mAutoGameObjectPoolFreeTimeLenght);

            mGameObjectObjectPoolRef.AutoFree();
        }
    }

}
