/*
 * Blocks manual player input through a static flag and finishes at once. EnableManualCommandInput
 * clears the same flag.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class DisableManualCommandInput : FsmStateAction
	{
		public override void OnEnter()
		{
			cInputSystem.DisableManualInput = true;

            //velo1200 如果副本是1200类型添加随机移动功能后需要此修改 
            if (GameWorld.Instance.GetSpaceType() ==(int)baseSceneType.VELO1200)
            {
                // Only in VELO1200 spaces, the drag markers are hidden and both click-target
                // references are cleared, so no stored click target remains.
                UseInputFlagManager.HideDrogFlag();
                UseInputFlagManager.HideDrogMove();
                cInputCommandDist.m_s_pClickCharacter = null;
                cInputCommandDist.m_s_pPreClickCharacter = null;

            }
			Finish();
		}
	}
}
