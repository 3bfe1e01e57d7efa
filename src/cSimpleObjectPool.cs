/*
 * A generic pool that hands out reusable instances of one managed type. It keeps a list of every
 * instance it created plus an array used as a stack of free ones. StartPool fills the stack,
 * GetObject pops from it and grows both collections in batches when it is empty, and Discard
 * resets an object and pushes it back. The base class counts pool owners and handed-out objects
 * and records when the pool went idle or was shut down. It also runs a per-pool helper GameObject
 * whose coroutine calls AutoFree on a timer, so surplus batches are destroyed again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region "Object Pool"

//-------------------------------------------
// 物件池 Pool Obejct Spawn And Discard
//-------------------------------------------
public class cSimpleObjectPool < T > : iSimpleObjectPoolInterface where T:iSimpleManagedObjectInterface, new ()
{
    #region User Manual Interface

    public void Discard( T ObjectRef )
    {

        if (ObjectRef!=null)
        {
            // Reset runs before the object is pushed back, so the next GetObject receives it in
            // its cleared state; the stack slot used is the current free index, which then grows
            // by one.
            ObjectRef.mIsUsing =false;
            ObjectRef.Reset();
            mAvailableObjectRefList[mAvailableIndex++] =ObjectRef;

            -- _mManagedObjectUseCount; // Use Sub! for GC
            
            // Once no user owns the pool and no object is out, the idle time is stamped; the
            // manager's timed sweep measures from it to decide when to shut the pool down.
            if( PoolIsUserOwned ==false && ManagedObjectIsUsing ==false )
            {
                _mLastNoOwnedAndNoManagerObjectUsedTime = Time.realtimeSinceStartup;
            }
        }


    }

    public T GetObject( )
    {
        // Handing out an object cancels any idle or shutdown timing by pushing both stamps to
        // float.MaxValue, so the manager's elapsed-time checks come out negative while the pool is
        // in use.
        _mLastNoOwnedAndNoManagerObjectUsedTime = float.MaxValue;
        _mPoolShutDownTime                      = float.MaxValue;

        if( mAvailableIndex == 0 )
        {
            // Growth is refused only once the instance count is already above the limit; e.g. init
            // 16, increase 16 and limit 32 grows to 32, then to 48, and only then returns null.
            if( mMaxLimit >0 && mObjectInstanceRefList.Count >mMaxLimit )
            {
                return null;
            }

            // The free array is replaced only when it could not hold every instance after this
            // batch, and the new size leaves room for four more batches. E.g. with 64 instances
            // and increase 16, an array of 80 becomes 64 + 16*4 = 128. Nothing is free at this
            // point, so no entries need copying.
            if( mAvailableObjectRefList.Length <=mObjectInstanceRefList.Count +mPoolIncreaseNum )
            {
                Array.Clear( mAvailableObjectRefList, 0, mAvailableObjectRefList.Length );
                mAvailableObjectRefList =new T[ mObjectInstanceRefList.Count + mPoolIncreaseNum*DEAFULE_POOL_INC_RETAIN_FACTOR ];
            }

            // Each new instance is initialised and tied to this pool, then recorded both in the
            // full list and on the free stack.
            for(int count =0; count <mPoolIncreaseNum; ++count )
            {	
                
                T Instance=new T();
                Instance.InitObject();
                Instance.miObjectPoolInterfaceRef =this;
                mObjectInstanceRefList.Add( Instance );
                mAvailableObjectRefList[mAvailableIndex++] =Instance;
            }
        }

        T  RetRef;
        // Pops the most recently freed object, so objects come out in last-in, first-out order.
        RetRef           =mAvailableObjectRefList[ --mAvailableIndex  ];
        RetRef.mIsUsing  =true;
       

        _mManagedObjectUseCount++; // Add! for GC

        return RetRef;
    }
    #endregion

    #region Interface

    public  override void  ShutdownPool( )
    {
        // A pool still owned or with objects out is left running untouched, including its
        // auto-free helper.
        if(PoolIsUserOwned ||ManagedObjectIsUsing )
        {
            return;
        }

        for(int count =0; count < mObjectInstanceRefList.Count; ++count )
        {
         

            mObjectInstanceRefList[count].Destroy( );
        }
        
        mObjectInstanceRefList.Clear( );

        Array.Clear( mAvailableObjectRefList, 0, mAvailableObjectRefList.Length ); // 用C#2.0的方法去#1的 for清值

        _mManagedObjectUseCount    =0;
        mAvailableIndex            =0;
        mMaxLimit                  =0;
       
        // Sizes go back to their minimum defaults and both collections are dropped, so the pool
        // must go through StartPool again before GetObject can be used.
        mPoolInitNum               =DEFAULT_POOL_MIN_SIZE;
        mPoolIncreaseNum           =DEFAULE_POOL_INCREASE_MIN_SIZE;

        mObjectInstanceRefList     =null;
        mAvailableObjectRefList    =null;
        // The base call afterwards stops the helper and stamps the shutdown time that the manager
        // uses to unregister the pool later.
        _mLastNoOwnedAndNoManagerObjectUsedTime =Time.realtimeSinceStartup;

        base.ShutdownPool();
    }

 

    public override void StartPool( int PoolInitNum =DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum =DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0 )
    {
        // Calling StartPool on a running pool does nothing, so new size arguments are ignored
        // until the pool has been shut down.
        if( PoolIsStarted )
        {
            return;
        }

        base.StartPool( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );

        // Sizes are clamped to their minimums, and a positive limit is raised to at least the
        // initial size; e.g. StartPool(4, 2, 10) gives init 16, increase 8 and limit 16. A zero or
        // negative limit means no limit.
        mPoolInitNum     =( PoolInitNum     >DEFAULT_POOL_MIN_SIZE )  ?PoolInitNum      : DEFAULT_POOL_MIN_SIZE;
        mPoolIncreaseNum =( PoolIncreaseNum >DEFAULE_POOL_INCREASE_MIN_SIZE )  ?PoolIncreaseNum  : DEFAULE_POOL_INCREASE_MIN_SIZE;

        if( PoolMaxLimit >0 )
        {
            PoolMaxLimit=(PoolMaxLimit  >mPoolInitNum )  ?PoolMaxLimit  :mPoolInitNum;
        }
        else
        {
            PoolMaxLimit =0;
        }

        _mManagedObjectUseCount=0;
        mAvailableIndex =0;
        mMaxLimit       =PoolMaxLimit;

        mObjectInstanceRefList    =new List<T>();
        // The free array starts with room for the initial instances plus four increase batches.
        mAvailableObjectRefList   =new T[ mPoolInitNum + mPoolIncreaseNum*DEAFULE_POOL_INC_RETAIN_FACTOR];

        for(int count =0; count <mPoolInitNum; ++count )
        {			
            T Instance=new T();
            Instance.InitObject();
           
            Instance.miObjectPoolInterfaceRef =this;

            mObjectInstanceRefList.Add( Instance );
            mAvailableObjectRefList[mAvailableIndex++] =Instance;
        }

       
    }

    public override void AutoFree()
    {

		// No shrinking happens while the game dispatcher is in challenge mode.
		if(cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
		{
			return;
		}

        base.AutoFree();

        // Shrinking needs every object back in the pool and at least one full batch above the
        // initial size, and it removes one batch from the end of the list per timer tick. E.g.
        // with init 16 and increase 16, 48 instances drop to 32, then to 16, then stop because 16
        // is below 32.
        if( _mManagedObjectUseCount ==0 && mObjectInstanceRefList.Count >=(mPoolInitNum + mPoolIncreaseNum) )
        {
            for( int count = mObjectInstanceRefList.Count -mPoolIncreaseNum; count < mObjectInstanceRefList.Count; count++ )
            {
                T temRef = mObjectInstanceRefList[count];
                temRef.Destroy(); 
                mObjectInstanceRefList[ count ] =null;

            }
            mObjectInstanceRefList.RemoveRange( mObjectInstanceRefList.Count-mPoolIncreaseNum, mPoolIncreaseNum );
            // The free stack is rebuilt from the remaining list, which holds every instance
            // because none is out.
            mAvailableIndex =0;

            for( int count =0; count < mObjectInstanceRefList.Count; ++count )
            {
                mAvailableObjectRefList[mAvailableIndex++] = mObjectInstanceRefList[count] ;
            }   

        }


    }

    public override void ClearPool( )
    {
        base.ClearPool();

        // Only when nothing is out are all instances destroyed; the pool stays started with an
        // empty list, so the next GetObject grows it from scratch by one batch.
        if ( _mManagedObjectUseCount ==0 )
        {
            for(int count =0; count < mObjectInstanceRefList.Count; ++count )
            {
                mObjectInstanceRefList[count].Destroy( );
                mObjectInstanceRefList[count] =null;
            }
            mObjectInstanceRefList.Clear( );
            mAvailableIndex =0;
        }

    }
    #endregion

    #region Pool Members

    private List< T >   mObjectInstanceRefList;
    private T []        mAvailableObjectRefList;
    private int         mAvailableIndex;

    private int         mMaxLimit;

    private int         mPoolInitNum =DEFAULT_POOL_MIN_SIZE;
    private int         mPoolIncreaseNum =DEFAULE_POOL_INCREASE_MIN_SIZE;

    #endregion

}

//-----------------------------------
// 回避物件池 Interface
//-----------------------------------
public class iSimpleObjectPoolInterface:iMemoryEventInterface
{
    /// <summary>
    /// Minimum and default sizes used when StartPool clamps its arguments, plus the factor that
    /// sizes the free array in extra batches.
    /// </summary>
    public const int DEFAULT_POOL_MIN_SIZE =16;
    public const int DEFAULE_POOL_INCREASE_MIN_SIZE =8;
    public const int DEFAULE_POOL_INCREASE_DEFAULT_SIZE =16;
    public const int DEAFULE_POOL_INC_RETAIN_FACTOR =4;

    /// <summary>
    /// Shared by every pool's helper and read before each wait, so a change applies from the next
    /// wait onward.
    /// </summary>
    public static float mAutoFreePoolTimeLenght = 240.0f;  //4分钟检查一次内存池的free

    private GameObject mAutoFreeHelperObject;

    protected bool   mPoolIsStarted;

    //-----------------------------
    // for 内存清除
    //-----------------------------
    public float _mLastNoOwnedAndNoManagerObjectUsedTime =float.MinValue;

    /// <summary>
    /// Counts of pool owners and of handed-out objects; a non-zero value in either keeps the pool
    /// from being shut down or removed.
    /// </summary>
    public int  _mPoolUserOwnedCount;
    public int  _mManagedObjectUseCount;

    public float _mPoolShutDownTime =float.MinValue;

    #region Simple Pool Interface
    public virtual void StartPool(int PoolInitNum =DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum =DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit = 0)
    {  


        // The helper object is created once per pool instance and parented under the manager root.
        // SimpleObjectPoolManager.Init must therefore have created that root before the first pool
        // starts.
        if( mAutoFreeHelperObject==null )
        {
            mAutoFreeHelperObject =new GameObject();
            
            cSimpleObjectPoolAutoFreeHelper helperRef =mAutoFreeHelperObject.AddComponent<cSimpleObjectPoolAutoFreeHelper>();
            helperRef.mObjectPoolRef =this;
            helperRef.StartAutoFree();

           UnityLayerAndTags.ProcessLogicGameObjectSetting(mAutoFreeHelperObject, ToString() );

            mAutoFreeHelperObject.transform.parent=SimpleObjectPoolManager.mPoolManagerRootObjectRef.transform;
            
        }

        mPoolIsStarted=true;

        _mPoolShutDownTime =float.MaxValue;

    }

    public virtual void ShutdownPool()
    {
        mPoolIsStarted =false;
            
        if( mAutoFreeHelperObject!=null )
        {
            // Deactivating first triggers the helper's OnDisable, which stops its timer coroutine
            // before the object is destroyed.
            if( mAutoFreeHelperObject.activeSelf ==true )
            {
                mAutoFreeHelperObject.SetActive( false );
            }
            UnityEngine.Object.Destroy( mAutoFreeHelperObject);
            mAutoFreeHelperObject=null;
        }

        _mPoolShutDownTime =Time.realtimeSinceStartup;

    }

    public virtual void AutoFree( )
    {
    }

    public virtual void ClearPool()
    {

    }
    #endregion

    #region Pool Getter
    public bool PoolIsUserOwned
    {
        get
        {
            return (_mPoolUserOwnedCount == 0x0000 ?false :true);
        }
    }

    public bool ManagedObjectIsUsing
    {
        get
        {
            return (_mManagedObjectUseCount == 0x0000 ?false :true);
        }
    }

    public bool PoolIsStarted
    {
        get
        {
            return mPoolIsStarted;
        }
    }
    #endregion
}
#endregion


#region "Pool Auto Free Help Class"

public class cSimpleObjectPoolAutoFreeHelper : MonoBehaviour 
{
    public iSimpleObjectPoolInterface mObjectPoolRef;

    public void StartAutoFree()
    {
        StartCoroutine( AutoFreePool() );
    }

    void OnDisable() 
    {
	    StopAllCoroutines();
    }
	
    IEnumerator AutoFreePool()
    {
	    // Loops for the helper's lifetime, calling AutoFree on its pool after each wait.
	    while (true) 
	    {
            yield return new WaitForSeconds( iSimpleObjectPoolInterface.mAutoFreePoolTimeLenght );

            mObjectPoolRef.AutoFree();
        }
    }
}
#endregion
