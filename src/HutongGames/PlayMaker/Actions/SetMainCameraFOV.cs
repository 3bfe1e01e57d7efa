/*
 * Passes the FOV value to the main camera manager's SetCameraFov and finishes in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class SetMainCameraFOV : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmFloat FOV ;
		
		public override void OnEnter()
		{
			cMainCameraManager.Instance.SetCameraFov(FOV.Value);
			Finish();
		}
	}
}
