/*
 * A window controller that wraps a UICheLunZhanComponent, found under the "Anchors" child of the
 * window root and added there if absent. Whenever the window opens, shows or refreshes, it
 * registers itself with the shared main-bottom bar, passing _OnCloseCallBack. When it closes, it
 * releases that bar. The bar's close action is forwarded to the component's back-button handler.
 * It also looks up round-fight records by score, picks a random space ID, and checks whether the
 * round fight may be entered.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UILuaWnd : ViewController
{
 
 	UICheLunZhanComponent _comp;

	public int FightingScreen;

	public UILuaWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName, int luaIndex)
        : base(model, wndName, prefabName, luaIndex)
    {
    }

	/// <summary>
	/// Set to true on the first Open and never cleared in this class.
	/// </summary>
	public bool HasOpenedWuDaoHui
	{
		get; private set;
	}

	public UICheLunZhanComponent Comp {
		get { return _comp; }
	}

    public override void Open()
    {
		this.HasOpenedWuDaoHui = true;
        // Registers this window with the bottom bar before base.Open, so the bar is already bound
        // when the base class opens the window.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1273 );
        
        base.Open();
    }

	public override void Show()
	{
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1273);
		// Resets the bar's asset display to an empty list on Show and refresh. Open does not do
		// this.
		AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(new List<VirtualItemID>());

		base.Show();
    }

	public void RereshBottom()
	{
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1273);
		AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(new List<VirtualItemID>());
	}

	public override void Close()
    {
        // Releases the bottom bar before the base close runs.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();

		
	}
        
    public override void Back()
    {
        base.Back();

    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

        // After a child other than the bottom bar itself is popped, the bar's panel is placed one
        // depth above this window's panel, so that it draws over the window again. For example, a
        // window depth of 10 gives the bar depth 11.
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM) {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(this.WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
    }

	public void _OnCloseCallBack()
	{
		// Relies on AddReference having set _comp first.
		_comp._BackBtnOnClick(null);
	}

	public override void AddReference()
    {
		// AddReference must run before Comp, _OnCloseCallBack or OnPhaseReward are used, because
		// those use _comp.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICheLunZhanComponent>();
		if (_comp == null) {
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICheLunZhanComponent>();
		}
		AddSubPanel(_comp);
    }

	#region 测试代码

	public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
	{
		

		SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
		AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
	}


	public void OnPhaseReward(uint PhaseRewardType, uint RewardIDs)
	{
		_comp.OnPhaseReward(PhaseRewardType, RewardIDs);
	}

	public RoundFightStruct GetRoundFightIDByScorce(int score)
	{
		// Returns the first record whose range [NeedScoreMin, NeedScoreMax] contains the score,
		// with both ends inclusive. Records with NeedScoreMax 0 are skipped. For example, with min
		// 0 and max 100, a score of 100 matches. If nothing matches, the method returns null.
		foreach (var info in ViSealedDB<RoundFightStruct>.Datas) {
            var time_giftStructInfo = info;
            if (time_giftStructInfo.NeedScoreMax == 0) {
				continue;
            }

			if (time_giftStructInfo.NeedScoreMin <= score && time_giftStructInfo.NeedScoreMax >= score) {
				return time_giftStructInfo;
			}
		}

		return null;
	}

	public uint NextWuDaoHuiSpceID { get; private set; }
	public void GenerateRandomSpaceID()
	{
		// Picks uniformly among spaces whose FightSpaceType is 900; Random.Range with int
		// arguments excludes the upper bound. If there are none, NextWuDaoHuiSpceID keeps its
		// previous value.
		List<SpaceStruct> list = ViSealedDB<SpaceStruct>.Datas.FindAll(delegate(SpaceStruct info) {
			return info.FightSpaceType.Value == 900;
		});
		if (list.Count > 0) {
			NextWuDaoHuiSpceID = (uint)list[UnityEngine.Random.Range(0, list.Count)].ID;
		}

	}
	//测试是否可以打竞技场
	public bool EnabledPoint()
	{
		// True only when the round-fight function is unlocked and RoundLeftCount is above zero.
		if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ROUND_FIGHT)) {
			return false;
		}

		if (Player.LocalPlayer.Property.RoundLeftCount.Value <= 0) {
			return false;
		}

		return true;
    }
    #endregion
}
