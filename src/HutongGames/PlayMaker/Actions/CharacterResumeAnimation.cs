/*
 * PlayMaker action that resumes the paused action of the main controller's character through its
 * animation module agent. It skips the call when the character or the agent is missing, then
 * finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class CharacterResumeAnimation : CharacterActionInterface
	{
		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null && character.AnimationModuleAgent != null)
				character.AnimationModuleAgent.ResumeAction();
			Finish();
		}
	}
}
