/*
 * Activates the resident window whose prefab name matches PageResName.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("弹出页面")]
	public class PopUIPage : FsmStateAction
	{
		[RequiredField]
		[Tooltip("要弹出的页面名称")]
		public FsmString PageResName ;

		public override void OnEnter()
		{ 
			iWndInterface wndInterface = cWndManager.GetWndModuleByPrefab(PageResName.Value);
			if (wndInterface != null)
			{
				// Only ViewController windows carry the mWndModule value that
				// OutCallActiveResidentWnd takes; other iWndInterface types are skipped.
				ViewController viewCtrl = wndInterface as ViewController;
				if (viewCtrl != null)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(viewCtrl.mWndModule);
				}
			}
			Finish();
		}
	}
}
