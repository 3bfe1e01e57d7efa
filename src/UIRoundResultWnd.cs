/*
 * Window controller for the round-fight result screen. It attaches UIRoundResultComponent to its
 * Anchors child and holds the data that component reads when it is shown: the per-round outcomes,
 * the score gained and any reward items. These fields must therefore be filled before the window
 * is shown.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIRoundResultWnd : ViewController {

    public UIRoundResultWnd(
		WndModuleDefine.WNDMODULE model,
		string wndName,
		string prefabName)
        : base(model, wndName, prefabName) {
	}

    public bool HasOpenedWuDaoHui{ get; private set; }
    /// <summary>
    /// One entry per round, true where the player won. The component counts the true entries for
    /// the win total and reads the list by head position when it builds both panels.
    /// </summary>
    public List<bool> RoundResultArr = new List<bool>() {true,true,false,false,false };
    public int mScore;
    public int FightingScreen;

    private UIRoundResultComponent _comp;
    public UIRoundResultComponent Comp {
        get {
            return _comp;
        }
    }

    public override void Open()
    {
        
        HasOpenedWuDaoHui = true;
       
        base.Open();
    }
    public List<RewardItems> rewardItems;
    public WuDaoFightStruct CurrentSite {
        get {
            return CheckCurrentWuDaoSite();
        }
    }

    /// <summary>
    /// Same rule as the round-fight window: the last row, or null when the table has fewer than two
    /// rows.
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
        base.Show();
    }



    public override void Close() {
        
        base.Close();
    }

    public override void Back() {
        
        base.Back();
    }
    /// <summary>
    /// 修改所有界面的depth实现方式，这里不应该修改为9了
    /// </summary>
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
			// Puts the bottom bar one depth above this window's own panel instead of at a fixed
			// value.
			AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth+1);
        }
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type) {
	
		base.SwitchToChild(type);
	}

    //底部导航关闭按钮
    public void _OnCloseCallBack()
    {
        // Routes the bottom bar's close to the component, which closes the result screen and
        // returns the player to the lobby.
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference() {
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoundResultComponent>();
		if (_comp == null) {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRoundResultComponent>();
		}
		AddSubPanel(_comp);
	}

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }

    public  void OnPhaseReward(uint PhaseRewardType, uint RewardIDs) {

    }

    public uint NextWuDaoHuiSpceID{ get; private set; }



    public void GenerateRandomSpaceID() {
	    var list = ViSealedDB<SpaceStruct>.Datas.FindAll(
                info => info.FightSpaceType.Value == (uint)SpaceType.ROUND_FIGHT_SPACE);
		if (list.Count > 0) {
			NextWuDaoHuiSpceID = (uint)list[UnityEngine.Random.Range(0, list.Count)].ID;
		}
    }

}
