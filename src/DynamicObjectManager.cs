/*
 * Hands out pooled game objects wrapped in a DynamicObjectInterface component and takes them back
 * when done. DynamicObjectManager.GetObject takes an object from GameObjectPoolManager,
 * deactivates it, adds or reuses the component, gives it a fresh unique ID and clears its discard
 * flags. The component can then schedule its own return with SetMaxAliveTime or
 * SetDestoryTimeDelay. While the object is inactive the request is stored and started in OnEnable,
 * since coroutines run only on active objects. Discard acts once: it marks the object, stops its
 * coroutines and returns it through the manager, which deactivates it and pools it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicObjectInterface : MonoBehaviour {
	
	[System.NonSerialized]
	[HideInInspector]
	public uint mDynamicObjectUniqueID = 0;
    [System.NonSerialized]
    [HideInInspector]
	public bool IsDiscarded = false;
	[System.NonSerialized]
	[HideInInspector]
	public bool IsAutoDiscard = false;
	[System.NonSerialized]
	[HideInInspector]
	public bool StartAutoDestoryInStartFunc = false;
	[System.NonSerialized]
	[HideInInspector]
	private float mAutoDestroyDelayTime = 0.0f;
	[System.NonSerialized]
	[HideInInspector]
	public bool StartMaxAliveInStartFunc = false;
	[System.NonSerialized]
	[HideInInspector]
	private float mMaxAliveTime = 0.0f;
	
	
	//----------------------------------
	//		Properties
	//----------------------------------
	public uint UniqueID
	{
		get{
			return mDynamicObjectUniqueID;	
		}
	}

	//----------------------------------
	//		Public voids
	//----------------------------------
	public virtual void Init()
	{
		
	}

	/// <summary>Drops what the current render quality does not need; ResourceModule calls it on pooled objects.</summary>
	public virtual void Optimize()
	{
	}
	
	
	public void Discard(bool _callInDisable = false)
	{
		// IsDiscarded makes repeated calls do nothing until GetObject clears the flag for the next
		// use. StopAllCoroutines cancels any pending timed discard.
		if(IsDiscarded)return;
		IsDiscarded = true;
		StopAllCoroutines();
		ProcessDiscard(_callInDisable);
	}
	
	public virtual void ProcessDiscard(bool _callInDisable)
	{
		// The base returns the object to the pool; overrides can add their own cleanup.
		DynamicObjectManager.Instance.Discard<DynamicObjectInterface>(this);
	}
	
	//---------------------------------
	//		Properties
	//---------------------------------
	public virtual bool IsInited
	{
		get
		{
			return true;	
		}
	}
	
	public bool AutoDiscard
	{
		get
		{
			return IsAutoDiscard;
		}
	}
	
	//---------------------------------
	//		Public
	//---------------------------------

	public uint SetMaxAliveTime(float _MaxAliveTime)
	{
		// Setting IsAutoDiscard first also makes OnDisable return the object if it is turned off
		// before the timer ends. A time of 0 or less discards at once. The returned ID is the one
		// current for this use of the object.
		IsAutoDiscard = true;
		if(base.gameObject.activeSelf)
		{
			if(_MaxAliveTime > 0.0f)
			{
				StartCoroutine(TimeTickerByTime(_MaxAliveTime));
			}else{
				DiscardImmediately();
			}
		}else{
			StartMaxAliveInStartFunc = true;
			mMaxAliveTime = _MaxAliveTime;
		}
		return mDynamicObjectUniqueID;
	}
	
	public uint SetDestoryTimeDelay(float _DestoryDelayTime)
	{
		IsAutoDiscard = true;
		if(base.gameObject.activeSelf){
			if(_DestoryDelayTime  > 0.0f)
			{
				StartCoroutine(TimeTickerByTime(_DestoryDelayTime));
			}else{
				DiscardImmediately();
			}
		}else{
			// Keeps its own pending flag and delay, so this request and a max-alive request can
			// both wait for OnEnable.
			StartAutoDestoryInStartFunc = true;
			mAutoDestroyDelayTime = _DestoryDelayTime;
		}
		return mDynamicObjectUniqueID;
	}
	
	public void DiscardImmediately()
	{
		IsAutoDiscard = true;
		Discard();
	}


	
	//--------------------------------
	//		IEnumerator
	//--------------------------------		
	IEnumerator TimeTickerByTime(float _MaxAliveTime)
	{
		// Waits in scaled game time. If the object was discarded meanwhile, the Discard after the
		// wait returns at once.
		IsAutoDiscard = true;	
		yield return new WaitForSeconds(_MaxAliveTime);
		Discard();
	}
	
	//-----------------------------------
	//	Messages
	//-----------------------------------
	void OnEnable()
	{
		// Starts requests made while the object was inactive, then clears each flag so a later
		// re-enable does not start them again.
		if(StartMaxAliveInStartFunc)
		{
			if(mMaxAliveTime > 0.0f)
			{
				StartCoroutine(TimeTickerByTime(mMaxAliveTime));
			}else{
				DiscardImmediately();
			}
			StartMaxAliveInStartFunc = false;
		}
		
		if(StartAutoDestoryInStartFunc)
		{
			if(mAutoDestroyDelayTime > 0.0f)
			{
				StartCoroutine(TimeTickerByTime(mAutoDestroyDelayTime));
			}else{
				DiscardImmediately();
			}
			StartAutoDestoryInStartFunc = false;
		}
	}
	
	
	public void OnDisable()
	{
		// An object flagged for auto discard goes back to the pool whenever it is disabled.
		// Passing true tells ProcessDiscard that the call came from OnDisable.
		if(AutoDiscard)Discard(true);
	}
	
	
	
	
}


public class DynamicObjectManager : iMemoryEventInterface {

	public static readonly uint ErrorUniqueDynamicObjectID;
	//--------------------------------
	//		Properties
	//--------------------------------
	private static DynamicObjectManager _mInstance	= null;
	
	private static uint mGlobalUniqueDynamicObjectIDPool = 1000;
	
	public static uint DynamicObjectGlobalUniqueID
	{
		get
		{
			// Each read advances the counter, so the first ID is 1001. A step that reaches
			// 0xFFFFFFFF resets the counter to 1000 and returns 1000, so 0xFFFFFFFF itself is
			// never handed out.
			mGlobalUniqueDynamicObjectIDPool++;
			mGlobalUniqueDynamicObjectIDPool = mGlobalUniqueDynamicObjectIDPool == 0xFFFFFFFF?1000:mGlobalUniqueDynamicObjectIDPool;
			return mGlobalUniqueDynamicObjectIDPool;
		}
	}


	//-------------------------------------------
	//  Public Void
	//--------------------------------------------
	
	public T GetObject<T>(string prefabName , ResType _resType ) where  T : DynamicObjectInterface
	{
		GameObject item 	= GameObjectPoolManager.Instance.GetObject(prefabName , _resType);
		// Returns null when the pool has nothing for this name and type.
		if(item == null)
		{
			return null;
		}
		if(item.activeSelf)
		{
			// The object is handed back inactive, so a timer set before activation waits for
			// OnEnable.
			item.SetActive(false);
		}
		T itemController	= item.GetComponent<T>();
		if(itemController == null)
		{
			itemController = item.AddComponent<T>();
		}
		if (!itemController.IsInited)
		{
			itemController.Init();
		}
		
		// These resets clear state left over from the object's previous use.
		itemController.mDynamicObjectUniqueID 		= DynamicObjectGlobalUniqueID;
		itemController.IsAutoDiscard				= false;
		itemController.IsDiscarded 					= false;
		itemController.StartAutoDestoryInStartFunc	= false;
		itemController.StartMaxAliveInStartFunc		= false;
		
		return itemController;
	}

	
	public void Discard<T>(GameObject _obj) where T : DynamicObjectInterface
	{
		if(_obj == null)return;
		// Deactivates the object before giving it to the pool.
		if(_obj.activeSelf)
		{
			_obj.SetActive(false);
		}
        GameObjectPoolManager.Instance.Discard(_obj);
	}


	public void Discard<T>(T _controller) where T : DynamicObjectInterface
	{
		if (_controller == null) return;
		// Deactivating fires the component's OnDisable. Since Discard has already set IsDiscarded,
		// its call back into Discard returns at once.
		if (_controller.gameObject.activeSelf)
		{
			_controller.gameObject.SetActive(false);
		}
		GameObjectPoolManager.Instance.Discard(_controller.gameObject);
	}

	
	public static DynamicObjectManager Instance
	{
		get{
			// Created on first access and then kept for the rest of the run.
			if(_mInstance == null)
			{
				_mInstance = new DynamicObjectManager();
			}
			return _mInstance;
		}
	}
	
	
	public  void Init()
	{
		
	}
	
	
	
}
