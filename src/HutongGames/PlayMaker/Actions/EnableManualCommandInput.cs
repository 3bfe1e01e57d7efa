/*
 * Lifts the static manual-input block set by DisableManualCommandInput and finishes in the same
 * frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class EnableManualCommandInput : FsmStateAction
	{
		public override void OnEnter()
		{
			cInputSystem.DisableManualInput = false;
			Finish();
		}
	}
}
