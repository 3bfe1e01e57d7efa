/*
 * PlayMaker action that tells the main controller's character to enter its AI skill state, then
 * finishes at once. With no character, it only finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    using UnityEngine;
	
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class AIEventEnterSKILL : CharacterActionInterface
	{
		public override void OnEnter()
	    {
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
				character.AI_Enter_SKILL();
			
			Finish();
		}
	}
}
