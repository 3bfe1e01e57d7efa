/*
 * PlayMaker action that starts a manual command on the main controller's character, then finishes
 * at once. With no character, it only finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class AIStartManualCommand : CharacterActionInterface
	{
		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
				character.StartManualCommand(); 
			
			Finish();
		}
	}
}
