/*
 * Shows and hides the resident boss tip window. The opening action looks up the character config
 * by TriggerObjectID, sets the window's name text and offset, then activates the window. The
 * closing action only deactivates it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("打开信息介绍UI")]
    public class OpenBossInfoUi : FsmStateAction
    {   //-------------------------
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerObjectID;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 OffsetPos;

        //-------------------------
        public override void OnEnter()
        {
            CharacterConfigDefine pConfig = null;

            // The ID is cast to uint, so a negative value becomes a large number. If no config is
            // found, the window is not opened and the action still finishes.
            pConfig = cCharacterManager.Instance.GetCharacterConfig((uint)TriggerObjectID.Value);
            if (pConfig != null)
            {
                AllWndInstance.Instance.pUiBoosTipInfoWndInstance.SetFont(pConfig.mStrName);
                AllWndInstance.Instance.pUiBoosTipInfoWndInstance.SetUiOffsetPos(OffsetPos.Value);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOOSTIPINFO);
            }

            this.Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("关闭信息介绍UI")]
    public class CloseBossInfoUi : FsmStateAction
    {
        //-------------------------
        public override void OnEnter()
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOOSTIPINFO);

            this.Finish();
        }
    }
}
