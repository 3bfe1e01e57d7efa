/*
 * PlayMaker action that fills up to eight FSM floats with the durations of the main controller's
 * character's knock and hit-down reaction animations. Each output that is not None is first set to
 * the manager's default animation length. When a character exists, that default is then replaced
 * by the character's own value, so a missing character still yields defaults. Most values come
 * from AnimationLenght with entries of MecanimaState_Name, while the hit-down idle duration comes
 * from a character property. Outputs set to None are skipped, and the action finishes in the same
 * frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class CharacterHitedActionAnimationLenght : CharacterActionInterface
	{
		[Tooltip("")]
		[RequiredField]
		[ActionSection("返回值")]
		public FsmFloat KnockLenght;
		
		/// <summary>
		/// These outputs are optional; unlike KnockLenght, they carry no RequiredField attribute.
		/// </summary>
		public FsmFloat KnockHitLenght;
		public FsmFloat KnockDownLenght;
		public FsmFloat KnockStandLenght;
		
		public FsmFloat HitDownLenght;
		public FsmFloat HitDownIdleLenght;
		public FsmFloat HitDownHitLenght;
		public FsmFloat HitDownKnockLenght;

		public override void OnEnter()
		{
			// Defaults go in first; they stay in place if GetCharacterFromMainController returns
			// null.
			if(!KnockLenght.IsNone)
			{
				KnockLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
			
			if(!KnockHitLenght.IsNone)
			{
				KnockHitLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
			
			if(!KnockDownLenght.IsNone)
			{
				KnockDownLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
			
			if(!KnockStandLenght.IsNone)
			{
				KnockStandLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;	
			}
			
			if(!HitDownLenght.IsNone)
			{
				HitDownLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;	
			}
			
			if(!HitDownIdleLenght.IsNone)
			{
				HitDownIdleLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
			
			if(!HitDownHitLenght.IsNone)
			{
				HitDownHitLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
			
			if(!HitDownKnockLenght.IsNone)
			{
				HitDownKnockLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
				
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
			{
				if(!KnockLenght.IsNone)
				{
					// The indices pick entries of MecanimaState_Name: 10 to 13 and 15 to 17, with
					// 14 unused. Every lookup here passes false, so frame time is not appended.
					KnockLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[10],false);
				}
				
				if(!KnockHitLenght.IsNone)
				{
					KnockHitLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[11],false);
				}
				
				if(!KnockDownLenght.IsNone)
				{
					KnockDownLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[12],false);
				}
				
				if(!KnockStandLenght.IsNone)
				{
					KnockStandLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[13],false);	
				}
				
				if(!HitDownLenght.IsNone)
				{
					HitDownLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[15],false);	
				}
				
				if(!HitDownIdleLenght.IsNone)
				{
					// Hit-down idle is read from HitDownIdleTimeLenght rather than looked up by
					// state name.
					HitDownIdleLenght.Value = character.HitDownIdleTimeLenght;
				}
				
				if(!HitDownHitLenght.IsNone)
				{
					HitDownHitLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[16],false);
				}
				
				if(!HitDownKnockLenght.IsNone)
				{
					HitDownKnockLenght.Value = character.AnimationLenght(MecanimaControlParameter.MecanimaState_Name[17],false);
				}
			}
			
			Finish();
		}
	}
}
