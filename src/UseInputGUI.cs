/*
 * Hosts the coroutines for the input flags on the helper object that UseInputFlagManager creates.
 * Every public method first stops all coroutines on this component, so at most one of its
 * coroutines runs at a time. Starting target tracking replaces any earlier coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UseInputGUI : MonoBehaviour
{
	private static readonly float mDisableSHowTime = 0.3f;

    public void HideAllFlag()
	{
		StopAllCoroutines ();
	}

	public void StartGetTargetCharacterPosition()
	{
		StopAllCoroutines ();
		StartCoroutine (AutoUpdateTargetPosition ());
	}

	public void StopGetTargetCharacterPosition()
	{
		StopAllCoroutines ();
	}


	private static UnityEngine.Vector2 DisableFlagPosition = UnityEngine.Vector2.zero;
	public void ShowDisableFlag(UnityEngine.Vector2 screenPos)
	{
		StopAllCoroutines ();

		// Stores the screen position and starts a coroutine that waits mDisableSHowTime seconds.
		DisableFlagPosition = screenPos;
		StartCoroutine (ProcessFlag ());
	}

	public void HideDisableFlag()
	{
		StopAllCoroutines ();
	}

	IEnumerator ProcessFlag()
	{
		
		yield return new WaitForSeconds (mDisableSHowTime);
	}

	private static readonly uint mUpdateTargetPositionFreq = 5 ;
	IEnumerator AutoUpdateTargetPosition()
	{
		// Runs until the attack flag is gone or there is no Manual character. Each pass reads the
		// locked target ID, then moves the flag to that character's root, or hides it when the ID
		// is the error value or no character is found.
		while (true) 
		{ 
			if(null == UseInputFlagManager.mAttackTargetFlag)
			{
				break;
			}
			//获取锁定的对象ID
			if (cCharacterManager.Instance.Manual != null )
			{
				UseInputFlagManager.mLockedTargetID = cCharacterManager.Instance.Manual.EvniDataSupportSyncModule.GetLockedAttackTargetID();
				if(UseInputFlagManager.mLockedTargetID != cCharacterManager.ErrorUniqueCharacterID)
				{
					iCharacterControllerBaseInterface _character = cCharacterManager.Instance.GetCharacterInAllGroup(UseInputFlagManager.mLockedTargetID);
					if(null == _character)
					{
						if(UseInputFlagManager.mAttackTargetFlag.activeSelf)
						{
							UseInputFlagManager.mAttackTargetFlag.SetActive(false);
						}
					}else
					{
						UseInputFlagManager.mAttackTargetFlag.transform.position = _character.RootPosition;
						if(!UseInputFlagManager.mAttackTargetFlag.activeSelf)
						{
							UseInputFlagManager.mAttackTargetFlag.SetActive(true);
						}
					}
				}
				else
				{
					if(UseInputFlagManager.mAttackTargetFlag.activeSelf)
					{
						UseInputFlagManager.mAttackTargetFlag.SetActive(false);
					}
				}
			}else
			{
				break;
			}
			// Yielding a plain number resumes on the next frame, so the loop updates once per
			// frame.
			yield return mUpdateTargetPositionFreq;
		}
	}
}
