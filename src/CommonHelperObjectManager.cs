/*
 * Pools plain GameObjects that each carry a CommonHelperObjectAgent, handing them out and taking
 * them back through a singleton manager. GetInstance pops an idle agent from a stack, or creates a
 * new object under the shared root when the stack is empty, then marks it Used and activates it.
 * Discarding works either directly or through the agent: it detaches the object from its parent,
 * clears Used, deactivates the object and pushes it back on the stack. Init must run before any
 * GetInstance call that has to create an object, because new objects are parented under the root
 * that Init builds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CommonHelperObjectAgent : MonoBehaviour
{

	private bool _mIsUsed = false;

	public bool Used
	{
		set
		{
			_mIsUsed = value;
		}
		get
		{
			return _mIsUsed;
		}
	}

	/// <summary>
	/// Schedules a Discard after _delayTime seconds, and is ignored when the agent is not in use or
	/// the delay is zero or negative. StopAllCoroutines cancels any earlier pending delay, so the
	/// latest call wins: DelayDiscard(2) at t=0 followed by DelayDiscard(5) at t=1 discards at t=6.
	/// </summary>
	public void DelayDiscard( float _delayTime )
	{
		if( !Used )
		{
			return;
		}

		if( _delayTime <= 0 )
		{
			return;
		}

		StopAllCoroutines();

		StartCoroutine( DelayAutoDiscard(_delayTime) );
	}

	/// <summary>
	/// The manager's Discard overloads push without checking Used, so this check is what stops a
	/// second call through the agent from putting the agent on the stack twice.
	/// </summary>
	public void Discard()
	{
		if( !Used )
		{
			return;
		}

		CommonHelperObjectManager.Instance.Discard(this);
	}

	IEnumerator DelayAutoDiscard( float _delayTime )
	{
		yield return new WaitForSeconds(_delayTime);

		Discard();
	}
}
//======================================================================
//CommonHelperObject管理器
//专门用来创建与管理这些Prefab的实例
//======================================================================
public class CommonHelperObjectManager : iMemoryEventInterface
{
	public static GameObject CommonHelperObjectManagerRootObjectRef = null;
    public static string CommonHelperObjectRootName = "CommonHelperObjectRoot";

    private Stack<CommonHelperObjectAgent> mAvailableObjectStack = new Stack<CommonHelperObjectAgent>();

	public GameObject GetInstance()
	{
		if( mAvailableObjectStack.Count == 0 )
		{
			var hUpdateDataProvider = new GameObject();
            GameObject.DontDestroyOnLoad(hUpdateDataProvider);
			// Only newly created objects get this parent; a reused object keeps the null parent
			// that Discard gave it.
			hUpdateDataProvider.transform.parent = CommonHelperObjectManagerRootObjectRef.transform;
			var hAgent = hUpdateDataProvider.GetComponent<CommonHelperObjectAgent>();
			if( hAgent == null )
			{
				hAgent = hUpdateDataProvider.AddComponent<CommonHelperObjectAgent>();
			}
			mAvailableObjectStack.Push(hAgent);
		}
		
		var hFirstAvailabeObject = mAvailableObjectStack.Pop();
		
		hFirstAvailabeObject.Used = true;
		
		if( !hFirstAvailabeObject.gameObject.activeSelf )
		{
			hFirstAvailabeObject.gameObject.SetActive(true);
		}
		
		return hFirstAvailabeObject.gameObject;
	}

	public void Discard( CommonHelperObjectAgent _agentInstance )
	{
		if( _agentInstance == null )
		{
			return;
		}
		
		if( _agentInstance.gameObject.transform.parent != null )
		{
			_agentInstance.gameObject.transform.parent = null;
		}
		
		if( _agentInstance.Used == true )
		{
			_agentInstance.Used = false;
		}
		
		if( _agentInstance.gameObject.activeSelf == true )
		{
			_agentInstance.gameObject.SetActive(false);
		}
		
		mAvailableObjectStack.Push(_agentInstance);
	}

	public void Discard( GameObject _helperObject )
	{
		if( _helperObject == null )
		{
			return;
		}
		
		var hAgent = _helperObject.GetComponent<CommonHelperObjectAgent>();
		
		if( hAgent == null )
		{
			// An object without an agent is destroyed rather than pooled.
			GameObject.Destroy(_helperObject);
			return;
		}
		
		if( _helperObject.transform.parent != null )
		{
			_helperObject.transform.parent = null;
		}
		
		if( hAgent.Used == true )
		{
			hAgent.Used = false;
		}
		
		if( _helperObject.activeSelf == true )
		{
			_helperObject.SetActive(false);
		}
		
		mAvailableObjectStack.Push(hAgent);
	}

	public static CommonHelperObjectManager Instance
	{
		get
		{
			if( _mInstance == null )
			{
				_mInstance = new CommonHelperObjectManager();
			}
			return _mInstance;
		}
	}
	
	static CommonHelperObjectManager _mInstance;

	public void Init()
	{
		CommonHelperObjectManagerRootObjectRef = new GameObject();
        
		UnityLayerAndTags.ProcessLogicGameObjectSetting( CommonHelperObjectManagerRootObjectRef, CommonHelperObjectRootName);
	}
}
