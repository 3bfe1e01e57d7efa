/*
 * Copies the player's Y euler angle into a float variable. The write is skipped when the variable
 * is None or no player exists, so the old value stays.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class GetPlayerDirection : FsmStateAction
	{
		[ActionSection("返回值")]
		[Tooltip("")]
		[RequiredField]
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
				eulerAngleY.Value = cCharacterManager.Instance.Player.eulerAngleY;
			}
			
			Finish();
		}
	}
}
