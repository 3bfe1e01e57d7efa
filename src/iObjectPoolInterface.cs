/*
 * Base for object pools. It holds the started flag, the owner and in-use counts, and the idle and
 * shutdown timestamps that PoolManager reads when deciding to reclaim a pool. StartPool creates,
 * once per pool, a helper GameObject under the PoolManager root; its cAutoFreeHelper coroutine
 * calls the virtual AutoFree at a memory-dependent interval. ShutdownPool tears the helper down
 * and records the shutdown time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iObjectPoolInterface : iMemoryEventInterface
{
    public const int DEFAULT_POOL_MIN_SIZE = 2;
    public const int DEFAULE_POOL_INCREASE_MIN_SIZE = 2;
    public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE = 2;
    /// <summary>
    /// Multiplier on the increase size that sets how many spare slots cObjectPool gives its free
    /// array when allocating it.
    /// </summary>
    public const int DEAFULE_POOL_INC_RETAIN_FACTOR = 4;

    private GameObject mAutoFreeHelperObject = null;
    protected bool mPoolIsStarted = false;
    public int _mPoolUserOwnedCount = 0;
    public int _mManagedObjectUseCount = 0;
    protected string mUserDefineParameter = "_DefaultParameter_";

    /// <summary>
    /// Set to float.MaxValue while objects are handed out. The starting float.MinValue makes a
    /// never-stamped pool look idle for a very long time.
    /// </summary>
    public float _mLastNoOwnedAndNoManagerObjectUsedTime = float.MinValue;
    public float _mPoolShutDownTime = float.MinValue;
    /// <summary>
    /// Read before every wait, so a change of memory level takes effect on the next cycle.
    /// </summary>
    public static float mAutoFreePoolTimeLenght
    {
        get
        {
            if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
            {
                return 60f;
            }

            return 240;
        }
    }

    public virtual void StartPool(int PoolInitNum = DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum = DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0)
    {

        if (mAutoFreeHelperObject == null)
        {
            mAutoFreeHelperObject = new GameObject();
            cAutoFreeHelper _autoFreeHelperObject = mAutoFreeHelperObject.AddComponent<cAutoFreeHelper>();
            _autoFreeHelperObject.mObjectPoolRef = this;
            _autoFreeHelperObject.StartAutoFree();
            UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoFreeHelperObject, ToString());
            mAutoFreeHelperObject.transform.parent = PoolManager.mPoolManagerRootObjectRef.transform;
        }

        mPoolIsStarted = true;
        _mPoolShutDownTime = float.MaxValue;
    }

    public virtual void ShutdownPool()
    {
        mPoolIsStarted = false;
        if (mAutoFreeHelperObject != null)
        {
            if (mAutoFreeHelperObject.activeSelf == true)
            {
                // Deactivating first fires OnDisable, which stops the coroutine at once, while
                // Destroy only takes effect later in the frame.
                mAutoFreeHelperObject.SetActive(false);
            }
            Object.Destroy(mAutoFreeHelperObject);
            mAutoFreeHelperObject = null;
        }

        _mPoolShutDownTime = Time.realtimeSinceStartup;
    }

    public virtual void AutoFree()
    {
    }

    public virtual void ClearPool()
    {
    }

    public string UserParameter
    {
        set
        {
            mUserDefineParameter = value;
        }

        get
        {
            return mUserDefineParameter;
        }
    }

    public bool PoolIsUserOwned
    {
        get
        {
            // Any nonzero count, negative included, counts as owned.
            return _mPoolUserOwnedCount != 0 ? true : false;
        }
    }

    public bool ManagedObjectIsUsing
    {
        get
        {
            return _mManagedObjectUseCount != 0 ? true : false;
        }
    }

    public bool PoolIsStarted
    {
        get
        {
            return mPoolIsStarted;
        }
    }
}

public class cAutoFreeHelper : UnityEngine.MonoBehaviour
{
    public iObjectPoolInterface mObjectPoolRef = null;

    public void StartAutoFree()
    {
        StartCoroutine(AutoFreePool());
    }

    void OnDisable()
    {
        // Stops the AutoFree loop whenever the helper is deactivated or destroyed.
        StopAllCoroutines();
    }

    IEnumerator AutoFreePool()
    {
        while (true)
        {
            yield return new WaitForSeconds(iObjectPoolInterface.mAutoFreePoolTimeLenght);

            mObjectPoolRef.AutoFree();
        }
    }

}
