/*
 * PlayMaker action that takes the main controller's character out of manual movement, then
 * finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    using UnityEngine;
	
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class AIExitManualMove : CharacterActionInterface
	{
		public override void OnEnter()
	    {
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
				character.ExitManualMove(); 
			
			Finish();
		}
	}
}
