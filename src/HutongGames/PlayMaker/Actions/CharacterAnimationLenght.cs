/*
 * PlayMaker action that looks up how long a named animation lasts on the main controller's
 * character and writes that length to an FSM float. It can also output the manager's default
 * animation length. It finishes in the same frame and does no work when the name is None, null or
 * empty, or when the Lenght output is None.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class CharacterAnimationLenght : CharacterActionInterface
	{
		[Tooltip("")]
		[RequiredField]
        public FsmString ActionName;
		[Tooltip("")]
        public FsmBool AppendFrameTime;
		[Tooltip("")]
		[RequiredField]
		[ActionSection("返回值")]
		public FsmFloat Lenght;
		[Tooltip("")]
		public FsmFloat DefaultLenght;
		
		public override void OnEnter()
		{
			if(ActionName.IsNone)
			{
				Finish();
				return;
			}
			
			if(ActionName.Value == null)
			{
				Finish();
				return;
			}
			
			if(ActionName.Value == string.Empty)
			{
				Finish();
				return;
			}

			if(Lenght.IsNone)
			{ 
				Finish();
				return;
			}
			
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
			{
				// AppendFrameTime is passed straight to the character's length lookup. With no
				// character, Lenght keeps whatever value it already held.
				Lenght.Value = character.AnimationLenght(ActionName.Value,AppendFrameTime.Value);
			}
			
			// The default is written whether or not a character was found, but only when the
			// earlier checks passed.
			if(!DefaultLenght.IsNone)
				DefaultLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			Finish();
		}
	}
}
