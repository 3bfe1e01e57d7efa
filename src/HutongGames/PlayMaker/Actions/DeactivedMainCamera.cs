/*
 * Turns the main camera off through its manager and finishes at once. It is the counterpart of
 * ActiveMainCamera.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class DeactivedMainCamera : FsmStateAction
	{
		public override void OnEnter()
		{
			cMainCameraManager.Instance.DeactiveMainCamera();
			Finish();
		}
	}
}
