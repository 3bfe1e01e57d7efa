/*
 * Shows an aim marker on the battle window for a character, lasting TimeLenght.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class ShowHeavyAttackUITip : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmString CharacterID ;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat TimeLenght;
		
		public override void OnEnter()
		{
			// An empty ID, or one that resolves to the error sentinel, ends the action without
			// touching the battle window.
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
				Finish();
				return ;
			}
			ulong characterID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value);
			if (characterID == cCharacterManager.ErrorUniqueCharacterID)
			{
				Finish();
				return;
			}
			AllWndInstance.Instance.BattleWndInstance.ShowAim(characterID,TimeLenght.Value);
			Finish();
		}
	}
}
