/*
 * Plays one of three fixed UI effects, chosen by an integer type, with a set delay and duration.
 * It then finishes in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class CameraMovieUIEffect : FsmStateAction
	{
		[RequiredField]
		[Tooltip("1、UI_FX_BattleStart; 2、UI_FX_BattleEnd; 3、UI_FX_BossBattle")]
		public FsmInt type ;
		[RequiredField]
		[Tooltip("")]
		public FsmFloat delay;
		[RequiredField]
		[Tooltip("")]
		public FsmFloat time;

		public override void OnEnter()
		{
			// A type other than 1, 2 or 3 matches no case, so nothing plays, but the action still
			// finishes.
			switch (type.Value)
			{
			case 1:
				{
					AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleStart",delay.Value ,time.Value);
					break;
				}
			case 2:
				{
					AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleEnd",delay.Value ,time.Value);
					break;
				}
			case 3:
				{
					AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BossBattle",delay.Value ,time.Value);
					// The boss case also activates the resident boss-appear window before
					// BossWarning is called on its instance.
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOSSAPPEAR);
					AllWndInstance.Instance.BossAppearInstance.BossWarning();
					break;
				}
            }
			Finish();
		}
	}
}
