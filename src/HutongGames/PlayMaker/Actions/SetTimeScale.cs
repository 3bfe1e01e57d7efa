/*
 * PlayMaker action that sets Unity's global time scale from a float on state entry, then finishes
 * at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置总体速度")]
	public class SetTimeScale:FsmStateAction
	{
		public override void OnEnter()
		{ 
			// Global setting that persists after the state exits: 0 freezes scaled time, 1 is
			// normal speed.
			UnityEngine.Time.timeScale = TimeSpeed.Value;
			Finish();
		}

		[RequiredField]
		[Tooltip("Time")]
		public FsmFloat TimeSpeed;
	}
	
	
}
