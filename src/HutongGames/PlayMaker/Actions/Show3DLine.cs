/*
 * Shows the drag-move line between two world points through UseInputFlagManager and finishes at
 * once; Hide3DLine removes it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class Show3DLine : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmVector3	V3StartPos ;
		
		[RequiredField]
		[Tooltip("")]
		public FsmVector3	V3EndPos ;
		
		public override void OnEnter()
		{
			UseInputFlagManager.ShowDrogMove(V3StartPos.Value,V3EndPos.Value);
			Finish();
		}
	}
}
