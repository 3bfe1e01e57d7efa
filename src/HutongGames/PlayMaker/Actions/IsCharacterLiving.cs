/*
 * Writes whether the character with a given string ID is alive into a bool variable.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("通过ID取到对应人物的生死状态")]
	public class IsCharacterLiving : FsmStateAction
	{
		[RequiredField]
		[Tooltip("人物ID")]
		public FsmString CharacterID ;
		
		[RequiredField]
		[Tooltip("人物生死状态")]
		[ActionSection("返回值")]
		public FsmBool IsLiving ;
		
		public override void OnEnter()
		{
			// The result defaults to false. An error-sentinel ID, or a character not found in any
			// group, reads as not living, the same as a dead one.
			bool tem_living = false;
			ulong tem_id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value);
			if (tem_id != cCharacterManager.ErrorUniqueCharacterID)
			{
				iCharacterControllerBaseInterface tem_character = cCharacterManager.Instance.GetCharacterInAllGroup(tem_id);
				if (tem_character != null)
				{
					tem_living = !(tem_character).IsDead;
				}
			}
			IsLiving.Value = tem_living;
			Finish();
		}
	}
}
