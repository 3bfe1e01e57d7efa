/*
 * PlayMaker action that adds a given animation time to the character's knock-down loop time and
 * stores the sum, then finishes at once.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class CharacterGetKnockDownTimeAddAniTime : CharacterActionInterface
	{
		[Tooltip("AddTime 动画时间"),RequiredField]
		public FsmFloat KonckAnimatorTime;
		[ActionSection("返回值"),RequiredField,Tooltip("倒地时间")]
		public FsmFloat KnockDownTime;
		
		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
			{           
				// Example: a loop time of 1.5 plus a KonckAnimatorTime of 0.4 gives a
				// KnockDownTime of 1.9. With no character, or a None output, KnockDownTime is left
				// unchanged.
				if(!KnockDownTime.IsNone)
					KnockDownTime.Value = character.GetKnockDonwLoopTime()+KonckAnimatorTime.Value;
			}			
			Finish();
		}
	}
}
