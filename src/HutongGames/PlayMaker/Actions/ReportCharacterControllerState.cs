/*
 * Disables itself in Awake and defines no other behaviour.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class ReportCharacterControllerState : FsmStateAction
	{
		public override void Awake()
		{
			Enabled = false;
		}
	}
}
