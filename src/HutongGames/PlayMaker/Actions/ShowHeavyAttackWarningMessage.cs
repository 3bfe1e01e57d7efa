/*
 * Shows a boss tip, chosen by MessageID and tied to a character, on the battle window for
 * TimeLenght. It uses the same ID checks as ShowHeavyAttackUITip.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class ShowHeavyAttackWarningMessage : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmString CharacterID ;

		[RequiredField]
		[Tooltip("")]
		public FsmInt MessageID ;

        //时间长度
        [RequiredField]
        [Tooltip("")]
        public FsmFloat TimeLenght;

		public override void OnEnter()
		{
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
				Finish();
				return ;
			}

			// The string ID is converted to the numeric form that ShowBossTips takes. The error
			// sentinel means no character, so nothing is shown.
			ulong characterID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value);
			if (characterID == cCharacterManager.ErrorUniqueCharacterID)
			{
				Finish();
				return;
			}

			AllWndInstance.Instance.BattleWndInstance.ShowBossTips(MessageID.Value, characterID ,TimeLenght.Value);
			Finish();
		}
	}
}
