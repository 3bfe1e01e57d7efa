/*
 * PlayMaker action that turns the applying of animation motion on or off for the main controller's
 * character, taking the setting from Flag.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class EnableApplyAnimationMotion : CharacterActionInterface
	{
		[RequiredField]
		[Tooltip("Apply Animation Motion标志")]
		public FsmBool Flag;

		public override void OnEnter()
		{
			// A None flag skips the call, so the agent's current setting is left as it is.
			if(Flag.IsNone)
			{
				Finish();
				return;
			}
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null && character.AnimationModuleAgent != null)
			{
				character.AnimationModuleAgent.EnableApplyAnimationMotion(Flag.Value);
			}
			Finish();
		}
	}
}
