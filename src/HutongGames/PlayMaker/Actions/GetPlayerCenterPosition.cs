/*
 * Copies the world position of the player center object into a vector variable.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class GetPlayerCenterPosition : FsmStateAction
	{
		[RequiredField]
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmVector3 Position ;

		public override void OnEnter()
		{
			// A None variable has nowhere to write, so the action just finishes. A null
			// PlayerCenter leaves the value unchanged.
			if (Position.IsNone)
			{
				Finish();
				return;
			}
			if (cCharacterManager.PlayerCenter != null)
			{
				Position.Value = cCharacterManager.PlayerCenter.transform.position;
			}
			
			
			Finish();
		}
	}
}
