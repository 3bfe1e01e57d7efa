/*
 * PlayMaker action that tells the main controller's character to enter its AI exception state,
 * then finishes at once. With no character, it only finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class AIEventEnterEXCEPTION : CharacterActionInterface
	{
		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
				character.AI_Enter_EXCEPTION();
			
			Finish();
		}
	}
}
