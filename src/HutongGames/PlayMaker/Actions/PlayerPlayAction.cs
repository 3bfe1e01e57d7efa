/*
 * Asks the player character to play a named action. It finishes without doing anything if the name
 * is None, null or empty, or if no player exists.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class PlayerPlayAction : FsmStateAction
	{
		//动作名
		[RequiredField]
		[Tooltip("")]
		public FsmString ActionName ;

		public override void OnEnter()
		{
			if (ActionName.IsNone)
			{
				Finish();
				return;
			}
			if (ActionName.Value == null)
			{
				Finish();
				return;
			}
			if (ActionName.Value == String.Empty)
			{
				Finish();
				return;
			}
			if (cCharacterManager.Instance.Player != null)
			{
				cCharacterManager.Instance.Player.PlayAction(ActionName.Value);
			}
			Finish();
		}
	}
}
