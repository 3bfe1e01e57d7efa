/*
 * Turns the player to a Y euler angle through SetDirect. A None angle or a missing player leaves
 * the player untouched, and the action finishes either way.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class SetPlayerDirection : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmFloat eulerAngleY ;
		public override void OnEnter()
		{
			if (eulerAngleY.IsNone)
			{
				Finish();
				return;
			}
			if (cCharacterManager.Instance.Player != null)
			{
				cCharacterManager.Instance.Player.SetDirect(eulerAngleY.Value);
			}
			Finish();
		}
	}
}
