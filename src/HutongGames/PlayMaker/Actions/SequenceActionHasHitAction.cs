/*
 * PlayMaker action that asks the character's animation module agent whether the current action
 * sequence holds a hit action. It stores the answer as an int, along with normal and heavy hit
 * durations.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class SequenceActionHasHitAction : CharacterActionInterface
	{
		[ActionSection("返回值"),RequiredField,Tooltip("")]
	    public FsmInt HasHitActionType;
		[Tooltip("")]
		public FsmFloat Lenght;
		[Tooltip("")]
		public FsmFloat LenghtHeavyHit;
		
	    public override void OnEnter()
	    {
			if(HasHitActionType.IsNone)
			{
				Finish();
				return;
			}

			// Both durations start at the manager default and are passed by ref. They stay at the
			// default when no character exists or when the agent leaves them unchanged.
			float outTime = cCharacterManager.DefaultCharacterAnimationLenght;
			float outHeavyTime = cCharacterManager.DefaultCharacterAnimationLenght;

			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
				HasHitActionType.Value = (int)character.AnimationModuleAgent.ActionSequenceHasHitAction(ref outTime,ref outHeavyTime);
			
			if(!Lenght.IsNone)
				Lenght.Value = outTime;
			
			if(!LenghtHeavyHit.IsNone)
				LenghtHeavyHit.Value = outHeavyTime;

	    	Finish();
		}
	}
}
