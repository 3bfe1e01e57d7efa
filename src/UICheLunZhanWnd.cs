/*
 * Window controller for the round-fight screen. It attaches its component panel, keeps the shared
 * main bottom bar bound to itself, and stores the selected heroes, enemy servants and target
 * message that the result screen reads later. It also looks up score tiers in the RoundFightStruct
 * table. From the local player's score, claimed weekly rewards and remaining attempts it decides
 * whether the entry point shows a red dot. AddReference must run before anything goes through Comp
 * or _OnCloseCallBack.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UICheLunZhanWnd : ViewController {
    public UICheLunZhanWnd(
		WndModuleDefine.WNDMODULE model,
		string wndName,
		string prefabName)
		: base(model, wndName, prefabName) {
	}

    public bool HasOpenedWuDaoHui{ get; private set; }


    private UICheLunZhanComponent _comp;
    public List<int> selectHeroId;
    public List<ServantInPlayerProperty> mListEnemyServantInPlayerProperty;
    public RoundFightTargetMessage mRoundFightTargetMessage;
    public int FightingScreen;

    public UICheLunZhanComponent Comp {
        get {
            return _comp;
        }
    }
    /// <summary>
    /// 底部长条界面弹出方式修改实现方法
    /// </summary>
    public override void Open()
    {
        
        HasOpenedWuDaoHui = true;
        // Open, Show and RereshBottom each rebind the bottom bar to this window with
        // _OnCloseCallBack as its close handler, and Close unbinds it before the base close.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Open();
    }

    public WuDaoFightStruct CurrentSite {
        get {
            return CheckCurrentWuDaoSite();
        }
    }

    /// <summary>
    /// Returns the last WuDaoFightStruct row, but only when the table holds at least two rows; with
    /// zero or one row the result is null.
    /// </summary>
    private WuDaoFightStruct CheckCurrentWuDaoSite() {
        var Datas = ViSealedDB<WuDaoFightStruct>.Datas.ToArray();
		if (Datas.Length <= 1) {
			return null;
		}
		var nextSiteInfo = Datas[Datas.Length-1];
		return nextSiteInfo;
	}


    public override void Show() {
        
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Show();
    }
    public void RereshBottom()
    {
        //修改所有界面都调用唯一的bottom方法
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
    }

    public override void Close() {

        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back() {
        
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // Any child other than the bottom bar itself pushes the bottom bar to the fixed depth 9
        // after the base pop.
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(9);
        }
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type) {
	
		base.SwitchToChild(type);
	}

    //底部导航关闭按钮
    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference() {
		// Reuses the component already on the Anchors child or adds one, then registers it as a
		// sub panel; Comp stays null until this runs.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICheLunZhanComponent>();
		if (_comp == null) {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICheLunZhanComponent>();
		}
		AddSubPanel(_comp);
	}

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }

    public void OnPhaseReward(uint PhaseRewardType, uint RewardIDs) {
        Comp.OnPhaseReward(PhaseRewardType, RewardIDs);
    }

    /// <summary>
    /// Scans tiers in table order, skipping rows whose NeedScoreMax is 0, and returns the first
    /// whose inclusive NeedScoreMin to NeedScoreMax range holds the score, or null if none match.
    /// For example, a tier 100 to 199 matches score 150.
    /// </summary>
    public RoundFightStruct GetRoundFightIDByScorce(int score)
    {
        foreach (var roundFight in ViSealedDB<RoundFightStruct>.Datas)
        {
            if(roundFight.NeedScoreMax == 0){
                continue;
            }
            if (roundFight.NeedScoreMin <= score && roundFight.NeedScoreMax >= score)
            {
                return roundFight;
            }
        }
        return null;
    }
    public RoundFightStruct GetRoundFightById(int  roundId) {
        return ViSealedDB<RoundFightStruct>.GetData(roundId);
    }

	public uint NextWuDaoHuiSpceID{ get; private set; }



    public void GenerateRandomSpaceID() {
	    var list = ViSealedDB<SpaceStruct>.Datas.FindAll(
                info => info.FightSpaceType.Value == (uint)SpaceType.ROUND_FIGHT_SPACE);
		if (list.Count > 0) {
			// Random.Range with int bounds excludes the upper bound, so the index stays inside the
			// list; with no matching space the previous ID is kept.
			NextWuDaoHuiSpceID = (uint)list[UnityEngine.Random.Range(0, list.Count)].ID;
		}
    }

    public bool GetRedState() {

        RoundFightStruct t = GetRoundFightIDByScorce(((int)Player.LocalPlayer.Property.RoundFightScore));
        // Checks weekly reward slots 2 to 5 in order. A slot counts while the current tier ID is
        // at least the slot number, and a counted slot that is absent or stores 0 returns true.
        // For example, tier ID 3 checks slots 2 and 3, then returns false at slot 4.
        for (int i = 0; i < 4; i++)
        {
            var t1 = i + 2;
            var ttt = new ViStreamUInt32((uint)t1);
            ReceiveDataUInt32Property keyValuePropertyOfRoundWeekScoreReward;

            uint Key = 0;

            if (Player.LocalPlayer.Property.RoundWeekScoreRewardList.TryGetValue(ttt, out keyValuePropertyOfRoundWeekScoreReward))
            {
                Key = keyValuePropertyOfRoundWeekScoreReward.Value.Value;
            }
           
            // t is null when no tier matches the score, and no slot then counts.
            if (t != null && t.ID >= t1)
            {
                if (Key == 0)
                {
                    return true;
                }

            }
            else {
                return false;
            }

            
        }
        return false;

    }
    public  bool EnabledPoint() {

        // A locked feature means no dot. A pending weekly reward shows the dot even with no
        // attempts left; otherwise the dot shows only while RoundLeftCount is above zero.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(
		        LevelLimitType.LIMIT_TYPE_ROUND_FIGHT)) {
			return false;
		}
		if (GetRedState()) {
			return true;
		}
		if (Player.LocalPlayer.Property.RoundLeftCount.Value <= 0) {
			return false;
		}

        return true;
    }
   

}
