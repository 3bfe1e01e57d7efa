/*
 * Resolves a string character ID to that character's root GameObject, searching all character
 * groups.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("通过ID取到对应人物的GameObject")]
	public class FindObjectByID : FsmStateAction
	{
		[RequiredField]
		[Tooltip("人物ID")]
		public FsmString CharacterID ;
		
		[RequiredField]
		[Tooltip("人物GameObject")]
		[ActionSection("返回值")]
		public FsmGameObject CharacterGameObject ;
		
		public override void OnEnter()
		{
			ulong tem_id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value);
			// If the ID maps to the error sentinel or no character matches, the output is left
			// unchanged rather than cleared, so it may still hold an earlier object.
			if (tem_id != cCharacterManager.ErrorUniqueCharacterID)
			{
				iCharacterControllerBaseInterface tem_character = cCharacterManager.Instance.GetCharacterInAllGroup(tem_id);
				if (tem_character != null)
				{
					CharacterGameObject.Value = tem_character.Root;
				}
			}
			Finish();
		}
	}
}
