/*
 * Window controller for the reward panel. AddReference takes the UIWudaoRewardComponent on the
 * Anchors child and registers it. SetData forwards to it once found, and DeleteEventListener
 * forwards to it as well. The enum separates the win-count reward from three stage rewards, which
 * the component treats as one group.
 */
using System.Collections;
using UnityEngine;

public class UIWudaoRewardWnd : ViewController
{
	public enum RewardWndType
	{
		REWARD_WUDAOHUI_WINCOUNT = 0,
		REWARD_WUDAOHUI_STAGE1,
		REWARD_WUDAOHUI_STAGE2,
		REWARD_WUDAOHUI_STAGE3,
	}

	private UIWudaoRewardComponent _comp = null;
	public UIWudaoRewardComponent Comp { get { return _comp; } }

	public UIWudaoRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName,  -1)
	{
	}

	public override void Open()
	{
		base.Open();
	}

	public override void DeleteEventListener ()
	{
		base.DeleteEventListener ();
		_comp.DeleteEventListener ();
	}

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWudaoRewardComponent>();
		AddSubPanel(_comp);
	}
	
	public void SetData(UIWudaoRewardWnd.RewardWndType rewardType, int rewardStatus, RewardStruct rewardStruct,
	                          UIDelegate.Dele<ArrayList> callBack = null,  ArrayList callBackData = null)
	{
		if(_comp != null)
		{
			_comp.SetData(rewardType,rewardStatus, rewardStruct, callBack, callBackData);
		}
	}
}
