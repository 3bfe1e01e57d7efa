/*
 * Stops the scene camera movie through the camera manager and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class StopSceneCameraMovie : FsmStateAction
	{
		public override void OnEnter()
		{
			cMainCameraManager.Instance.StopSceneCameraMovie();
			Finish();
		}
	}
}
