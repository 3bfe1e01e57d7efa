/*
 * Turns the main camera on through its manager, then finishes in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class ActiveMainCamera : FsmStateAction
	{
		public override void OnEnter()
		{
			cMainCameraManager.Instance.ActiveMainCamera();
			Finish();
		}
	}
}
