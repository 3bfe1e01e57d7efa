/*
 * Activates the resident skill text window, then asks it to show the relation effect numbered
 * index at WorldPos, finishing in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class PlaySkillEffect : FsmStateAction
    {
        public FsmVector3 WorldPos;
        public FsmInt index;
        public override void OnEnter()
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SKILLTEXT);
            AllWndInstance.Instance.SkillTextWndInstance.ShowRalationEffect(WorldPos.Value, index.Value);
            this.Finish();
        }
    }
}
