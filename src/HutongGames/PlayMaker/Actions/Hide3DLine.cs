/*
 * Hides the drag-move line through UseInputFlagManager and finishes at once; Show3DLine shows it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class Hide3DLine : FsmStateAction
	{
		public override void OnEnter()
		{
			UseInputFlagManager.HideDrogMove();
			Finish();
		}
	}
}
