/*
 * A singleton registry that keeps one simple pool per managed type, so callers can get and return
 * objects without holding a pool themselves. Pools are created and started on first request.
 * SpawnPool and DiscardPool add and remove an ownership count that keeps a pool alive. A second
 * dictionary maps each registered pool to itself, so a returned object's pool reference can be
 * checked for registration. Init builds the root GameObject that all pool helpers hang under and
 * starts a timer helper that shuts down idle pools and later drops them from the registry.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

//----------------------------------------
// PoolManager Obejct!
//----------------------------------------
public class SimpleObjectPoolManager:iMemoryEventInterface
{

#region Init
    /// <summary>
    /// Both dictionaries are static, so every manager instance shares the same registry.
    /// </summary>
    private static Dictionary<string, iSimpleObjectPoolInterface> mPoolManagerDict =new Dictionary<string, iSimpleObjectPoolInterface>(); //pool容器
    private static Dictionary<iSimpleObjectPoolInterface, iSimpleObjectPoolInterface> mPoolLookbackDict =new Dictionary<iSimpleObjectPoolInterface, iSimpleObjectPoolInterface>(); //pool容器

    public static GameObject mPoolManagerRootObjectRef=null;
    public static string     mPoolRootName            ="SimplePoolRoot";

    public static float mAutoCheckPoolTimeLenght     =300.0f;
    /// <summary>
    /// Idle and shutdown thresholds, in seconds, checked by AutoShutdownAndDestoryPool.
    /// </summary>
    public static float mAutoShutDownPoolTimeLenght  =298.0f;
    public static float mAutoDestoryPoolTimeLenght   =298.0f;

#endregion
   
#region Singleton

        private static SimpleObjectPoolManager _mInstance =null;

        public static SimpleObjectPoolManager Instance
        {
            get
            {
                // Created lazily on first access; no root object exists until Init is called on
                // it.
                if( _mInstance == null )
                {
                    _mInstance = new SimpleObjectPoolManager();
                }

                return _mInstance;
            }
        }

#endregion

#region Manual

    //-----------------------------
    // Manual Object Interface
    //-----------------------------
    public TYPE_ManagedObject GetObject < TYPE_ManagedObject >( int PoolIncreaseNum =iSimpleObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolInitNum=iSimpleObjectPoolInterface.DEFAULT_POOL_MIN_SIZE , int PoolMaxLimit = 0) where TYPE_ManagedObject:iSimpleManagedObjectInterface, new()
    {
        // This signature lists the increase size before the initial size, and both are passed on
        // in init-then-increase order. They only matter when the pool is not yet started. A null
        // return means the pool could not be obtained as this type or its size limit was reached.
        cSimpleObjectPool < TYPE_ManagedObject > PoolRef =this._GetObjectPool <TYPE_ManagedObject>( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );

        if (PoolRef == null)
            return null;

        return PoolRef.GetObject();

    }

    public void Discard< TYPE_ManagedObject >( TYPE_ManagedObject _object ) where TYPE_ManagedObject:iSimpleManagedObjectInterface, new()
    {
        if( _object ==null )
        {
            return;
        }

        // An object that was never pooled, or whose pool is no longer registered, is reset and
        // destroyed instead of being returned.
        if(_object.miObjectPoolInterfaceRef ==null )
        {
            _object.Reset();
            _object.Destroy();
            return;

        }

        cSimpleObjectPool < TYPE_ManagedObject > Pool =this.GetPoolFromBaseInterfaceRef < TYPE_ManagedObject>( _object.miObjectPoolInterfaceRef );
        if(Pool ==null )
        {
            _object.Reset();
            _object.Destroy();
            return;
        }

        // The pool's own Discard lowers its in-use count and may stamp it idle.
        Pool.Discard( _object );
    }
 

#endregion

#region AutoFree

    //-----------------------------
    // Auto Free Pool Manager Interface
    //-----------------------------
    public cSimpleObjectPool < TYPE_ManagedObject > SpawnPool< TYPE_ManagedObject >( int PoolInitNum =iSimpleObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum =iSimpleObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit =0 ) where TYPE_ManagedObject:iSimpleManagedObjectInterface, new()
    {
        cSimpleObjectPool < TYPE_ManagedObject > PoolRef =this._GetObjectPool <TYPE_ManagedObject>( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );


        // Each SpawnPool call must be paired with DiscardPool, since a non-zero owned count blocks
        // shutdown and removal.
        ++ PoolRef._mPoolUserOwnedCount; // Add! for GC
        return PoolRef;
    }


    private cSimpleObjectPool < TYPE_ManagedObject > _GetObjectPool< TYPE_ManagedObject >( int PoolInitNum =iSimpleObjectPoolInterface.DEFAULT_POOL_MIN_SIZE, int PoolIncreaseNum =iSimpleObjectPoolInterface.DEFAULE_POOL_INCREASE_DEFAULT_SIZE, int PoolMaxLimit =0 ) where TYPE_ManagedObject:iSimpleManagedObjectInterface, new()
    {
        iSimpleObjectPoolInterface PoolRef =null;

        string classTypeString =typeof( TYPE_ManagedObject ).FullName;

        // Pools are keyed by the type's full name, so repeated requests for one type share a pool,
        // and size arguments are ignored while it runs.
        if( mPoolManagerDict.ContainsKey( classTypeString ) == true )
        {
            PoolRef =mPoolManagerDict[classTypeString];
        }
        else
        {  
            PoolRef =new cSimpleObjectPool<TYPE_ManagedObject>(); 
            mPoolManagerDict.Add(classTypeString, PoolRef );
            mPoolLookbackDict.Add(PoolRef, PoolRef );
        }

        // A registered pool that was shut down is restarted here with the sizes of the current
        // request.
        if( PoolRef.PoolIsStarted ==false )
        {
            PoolRef.StartPool( PoolInitNum, PoolIncreaseNum, PoolMaxLimit );
        }

        return PoolRef as cSimpleObjectPool < TYPE_ManagedObject >;
    }

    public void DiscardPool< TYPE_ManagedObject >( cSimpleObjectPool < TYPE_ManagedObject > Pool ) where TYPE_ManagedObject:iSimpleManagedObjectInterface, new()
    {
        if( Pool ==null )
        {
            return;
        }

        string classTypeString =typeof( TYPE_ManagedObject ).FullName;

        // A pool whose type is no longer registered is ignored, leaving its owned count unchanged.
        if( mPoolManagerDict.ContainsKey( classTypeString ) == false )
        {
            return;
        }

        -- Pool._mPoolUserOwnedCount; // Sub! for GC

        // Releasing the last owner while no objects are out starts the idle timer checked by the
        // periodic sweep.
        if( Pool.PoolIsUserOwned ==false && Pool.ManagedObjectIsUsing ==false )
        {
            Pool._mLastNoOwnedAndNoManagerObjectUsedTime =Time.realtimeSinceStartup;
        }
        

    }

    private cSimpleObjectPool < TYPE_ManagedObject > GetPoolFromBaseInterfaceRef< TYPE_ManagedObject >( iSimpleObjectPoolInterface _poolRef ) where TYPE_ManagedObject:iSimpleManagedObjectInterface, new()
    {
        // Membership in this dictionary tells whether the pool is still registered; the cast
        // yields null if it is not a pool of this type.
        if(mPoolLookbackDict.ContainsKey(_poolRef)==true )
        {
            return mPoolLookbackDict[_poolRef] as cSimpleObjectPool < TYPE_ManagedObject >;
        }
        else
        {
            return null;
        }

    }
#endregion



#region Public Interface

    //------------------------------------------------
    // 初始化 Pool管理者
    //------------------------------------------------
    public void Init()
    {
        // The root must exist before any pool starts, because each pool parents its helper object
        // under it.
        mPoolManagerRootObjectRef = new GameObject();

        UnityLayerAndTags.ProcessLogicGameObjectSetting(mPoolManagerRootObjectRef, mPoolRootName); 

        cAutoSimplePoolFreeHelper helperRef =mPoolManagerRootObjectRef.AddComponent<cAutoSimplePoolFreeHelper>();
        helperRef.mPoolManagerRef =this;
        // Starts the periodic sweep that calls AutoShutdownAndDestoryPool.
        helperRef.StartAutoFree();

        // 清除方式!!!
        mPoolManagerDict.Clear();

    }

    //------------------------------------------------
    // 清除所有物件 连同pool都清除,并且Pool将重建.
    //------------------------------------------------
    public void  ClearAllPool()
    {

        KillAllUnusedPool();

    }

    //------------------------------------------------
    // 清除自己闲置的Pool！
    //------------------------------------------------
    public void KillAllUnusedPool()
    {
        if( mPoolManagerDict.Count == 0 )
        {
            return;
        }

        List<string> unusedPool =new List<string>();

        foreach ( KeyValuePair< string ,iSimpleObjectPoolInterface> temp in mPoolManagerDict )
	    {   
            iSimpleObjectPoolInterface checkPool =temp.Value;

            // Unlike the timed sweep, this shuts down and unregisters every pool with no owners
            // and no objects out at once, regardless of idle time.
            if( checkPool.PoolIsUserOwned ==false && checkPool.ManagedObjectIsUsing ==false  )
            {
                if( checkPool.PoolIsStarted == true)
                {
                    checkPool.ShutdownPool();
                }

                unusedPool.Add( temp.Key );
            }
	    }

        if( unusedPool.Count > 0 )
        {
            // Keys are collected first and removed after the loop, because a Dictionary cannot be
            // modified while it is being enumerated.
            for(int count =0; count < unusedPool.Count; ++count )
            {   
                iSimpleObjectPoolInterface check =mPoolManagerDict[unusedPool[count]];

                mPoolManagerDict.Remove( unusedPool[count] );
                mPoolLookbackDict.Remove( check);
            }
        }

        return ;
    }


    //------------------------------------------------
    // 清除自己闲置的Pool！ 其实每个Object都有自己的pool free功能!
    //------------------------------------------------
    public void AutoShutdownAndDestoryPool()
    {

		// The sweep is skipped entirely in challenge mode.
		if(cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
		{
			return;
		}

        if( mPoolManagerDict.Count == 0 )
        {
            return;
        }
    
        List<string> unusedPool =new List<string>();

        foreach ( KeyValuePair< string ,iSimpleObjectPoolInterface> temp in mPoolManagerDict )
	    {   
            // The sweep works in two stages. An idle started pool is shut down once it has been
            // idle longer than the shutdown threshold. A pool already shut down is unregistered
            // once the destroy threshold has passed since shutdown. A pool is therefore never shut
            // down and removed in the same sweep.
            iSimpleObjectPoolInterface checkPool =temp.Value;

            //没有用的Pool
            if ( checkPool.PoolIsUserOwned ==false && checkPool.ManagedObjectIsUsing ==false )
            {

                //此内存池还活着
                if( checkPool.PoolIsStarted ==true )
                {
                    //当一个Pool过了5分钟之后就寄掉
                    if( (Time.realtimeSinceStartup - checkPool._mLastNoOwnedAndNoManagerObjectUsedTime)>mAutoShutDownPoolTimeLenght )
                    {
                        checkPool.ShutdownPool( );
                    }
                }
                else
                {
                    //此内存池已寄.
                    if( (Time.realtimeSinceStartup - checkPool._mPoolShutDownTime )>mAutoDestoryPoolTimeLenght  )
                    {
                        unusedPool.Add( temp.Key );
                    }
                }
            }
	    }
        
        // 抓乔,拿掉内存池!
        if( unusedPool.Count>0 )
        {
            for(int count = 0; count < unusedPool.Count; ++count )
            {  
                // Removal from both dictionaries drops the registry's references; a later request
                // for the type builds a new pool.
                iSimpleObjectPoolInterface check =mPoolManagerDict[unusedPool[count]];

                mPoolManagerDict.Remove( unusedPool[count] );
                mPoolLookbackDict.Remove( check);
            }
        }

        return ;
    }
#endregion

}


public class cAutoSimplePoolFreeHelper : MonoBehaviour 
{
    public SimpleObjectPoolManager mPoolManagerRef;
   
    public void StartAutoFree()
    {
        StartCoroutine( AutoFreePool() );
    }

    IEnumerator AutoFreePool()
    {
	    while (true) 
	    {
            // Waits the interval read from PoolManager between sweeps; the loop ends only when the
            // helper's GameObject is deactivated or destroyed.
            yield return new WaitForSeconds( PoolManager.mAutoCheckPoolTimeLenght );

            mPoolManagerRef.AutoShutdownAndDestoryPool();
        }
    }
}
