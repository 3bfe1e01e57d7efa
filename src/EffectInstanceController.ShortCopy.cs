/*
 * Base behaviour for pooled effect instances. Play activates the object and, when AutoDiscard is
 * set, starts a coroutine that waits for IsFinishPlay and then calls ProcessDiscard(false).
 * Disabling the object sets IsFinishPlay and, with AutoDiscard, calls ProcessDiscard(true).
 * ProcessDiscard is empty here, so subclasses decide how to return themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectInstanceController : MonoBehaviour
{
	[NonSerialized]
	public bool isInitialized = false;
	
	public virtual bool IsInited
	{
		get{return isInitialized;}
	}
	
	public virtual void Init()
	{
		if(isInitialized == false)
		{
			isInitialized = true;
		}
	}
	
	[SerializeField]
	[HideInInspector]
	Int32 mDelayDiscard = 0;
	
	public Int32 DelayDiscard
	{
		get{return mDelayDiscard;}
		set{mDelayDiscard = value;}
	}
	
	[SerializeField]
	[HideInInspector]
	bool mAutoDiscard = false;
	
	public bool AutoDiscard
	{
		get{return mAutoDiscard;}
		set{mAutoDiscard = value;}
	}
	
	[SerializeField]
	[NonSerialized]
	[HideInInspector]
	public bool IsFinishPlay = false;
	
	protected virtual IEnumerator AutoDiscardProcess()
	{
		while(IsFinishPlay == false)
		{
			// Yielding 0 waits a single frame, so the flag is polled once per frame.
			yield return 0;
		}

		{
			ProcessDiscard(false);
		}
	}

	public void OnDisable()
	{
		IsFinishPlay = true;

		if(AutoDiscard == true)
		{
			ProcessDiscard(true);
        }
	}
	
	public virtual void ProcessDiscard (bool _callInDisable)
	{
	}
	
	public virtual void Play(float _aniOffset, float _aniblendTime)
	{
		
		// Cleared before the coroutine starts; otherwise the true left by the last OnDisable would
		// make AutoDiscardProcess discard at once.
		IsFinishPlay = false;
		gameObject.SetActive(true);
		
		if(AutoDiscard == true)
		{
			StartCoroutine(AutoDiscardProcess());
		}
	}
}
