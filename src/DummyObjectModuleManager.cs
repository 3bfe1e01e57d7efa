/*
 * Pools GameObjects carrying a DummyObjectAgent, whose transform serves as a shared position and
 * rotation that other components read or write. A singleton manager pops an idle agent from a
 * stack, creating one under the root when the stack is empty, and sets its _mIsUsed flag. Discard
 * clears the flag, deactivates the object and pushes it back. Init must run before the first
 * GetInstance that creates an object, because the new object is parented under the root that Init
 * builds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DummyObjectAgent:MonoBehaviour
{
	/// <summary>
	/// This field is public so the manager can set it directly. IsValid exposes it to the linking
	/// components, which stop copying once it turns false.
	/// </summary>
	public bool _mIsUsed = false;

	public bool IsValid
	{
		get
		{
			return _mIsUsed;
		}
	}

	public Vector3 Position
	{
		get
		{
			return transform.position;
		}
		set
		{
			transform.position = value;
		}
	}

	public Quaternion Rotation
	{
		get
		{
			return transform.rotation;
		}
		set
		{
			transform.rotation = value;
		}
	}
}
//======================================================================
//DummyObjectManager管理器
//专门用来创建与管理这些DummyObject，用于模块之间的数据临时存储用
//======================================================================
public class DummyObjectModuleManager : iMemoryEventInterface {

    public static GameObject mDummyObjectManagerRootObjectRef = null;
    public static string mDummyObjectRootName = "DummyObjectRoot";

    private Stack<DummyObjectAgent> mAvailableObjectStack = new Stack<DummyObjectAgent>();

    public DummyObjectAgent GetInstance()
    {
        if (mAvailableObjectStack.Count == 0)
        {
            var hDummyObject = new GameObject();
            GameObject.DontDestroyOnLoad(hDummyObject);
            hDummyObject.transform.parent = mDummyObjectManagerRootObjectRef.transform;
            var hAgent = hDummyObject.GetComponent<DummyObjectAgent>();
            if (hAgent == null)
            {
                hAgent = hDummyObject.AddComponent<DummyObjectAgent>();
            }
            mAvailableObjectStack.Push(hAgent);
        }

        var hFirstAvailabeObject = mAvailableObjectStack.Pop();

        // GetInstance does not reactivate the object, so an agent reused after Discard stays
        // inactive; only its flag is reset.
        hFirstAvailabeObject._mIsUsed = true;

        return hFirstAvailabeObject;
    }

    public void Discard( DummyObjectAgent dummyAgent )
	{
		if( dummyAgent == null )
		{
			return;
		}
		
		if( dummyAgent.IsValid == true )
		{
			dummyAgent._mIsUsed = false;
		}
		
		if( dummyAgent.gameObject.activeSelf == true )
		{
			dummyAgent.gameObject.SetActive(false);
		}
		
		mAvailableObjectStack.Push(dummyAgent);
	}

	/// <summary>
	/// An object without a DummyObjectAgent is destroyed instead of pooled.
	/// </summary>
	public void Discard( GameObject dummyObject )
	{
		if( dummyObject == null )
		{
			return;
		}
		
		var hAgent = dummyObject.GetComponent<DummyObjectAgent>();
		
		if( hAgent == null )
		{
			GameObject.Destroy(dummyObject);
			return;
		}
		
		if( hAgent.IsValid == true )
		{
			hAgent._mIsUsed = false;
		}
		
		if( dummyObject.activeSelf == true )
		{
			dummyObject.SetActive(false);
		}
		
		mAvailableObjectStack.Push(hAgent);
	}

    public static DummyObjectModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DummyObjectModuleManager();
            }
            return _mInstance;
        }
    }

    static DummyObjectModuleManager _mInstance;

    public void Init()
    {
        mDummyObjectManagerRootObjectRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mDummyObjectManagerRootObjectRef, mDummyObjectRootName);
    }
}
