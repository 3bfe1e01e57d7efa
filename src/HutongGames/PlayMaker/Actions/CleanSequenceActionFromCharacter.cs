/*
 * Calls TerminateActionSequence on the animation module agent of the main controller's character
 * when both exist. The action then finishes in the same frame either way.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("终结动作序列和逻辑")]
	public class CleanSequenceActionFromCharacter : CharacterActionInterface
	{
		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null && character.AnimationModuleAgent != null)
				character.AnimationModuleAgent.TerminateActionSequence();
				
			Finish();
		}
	}
}
