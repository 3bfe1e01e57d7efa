/*
 * Controls the union casino window. It opens the bottom bar with three currencies, loads two tip
 * texts and finds the window component. Reset requests are checked in order: a card must be
 * opened, the casino tech level must be above zero, and resets must remain. Open requests check
 * the next card's cost against the player's gold. Both requests put up a waiting mask and go
 * through PlayerCellInvoker. The cost of the next card comes from how many cards are already
 * opened.
 */
using System;
using UnityEngine;

using System.Linq;

using System.Collections.Generic;

/// <summary>
///  工会洗牌界面
/// </summary>
public class UIUnionCasinoWnd : ViewController {
    /// <summary>
    /// Assigned in AddReference, so Open, reconnect handling and the close callback all use it
    /// afterwards.
    /// </summary>
    private UIUnionCasinoWndComponent _comp;
    public UIUnionCasinoWndComponent Comp {
        get {
            return _comp;
        }
    }
    /// <summary>
    /// Both tip texts are loaded from the UI text table in Open.
    /// </summary>
    private string noRestTimes=string.Empty;
    private string IsAnyOneCardAlreadyBuyTips = string.Empty;
    public UIUnionCasinoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName) {

    }

    #region 重载系统方法

	public override void Open() {
        List<VirtualItemID> listIDs = new List<VirtualItemID>();
        listIDs.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        listIDs.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        listIDs.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        base.Open();
        // The bottom bar's close action routes to the component's back button handler.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,52009, listIDs);
        noRestTimes = ViSealedDB<UITextStruct>.GetData(52014).Name;
        IsAnyOneCardAlreadyBuyTips = ViSealedDB<UITextStruct>.GetData(52020).Name;
        if (Comp != null) {
            Comp.Init();
        }
    }
    public override void Show() {
        base.Show();
        List<VirtualItemID> listIDs = new List<VirtualItemID>();
        listIDs.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        listIDs.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        listIDs.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 52009, listIDs);
    }

    public override void Close() {
        base.Close();
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
    }


	public override void OnReconnectHandle () {
		base.OnReconnectHandle();

		if(_comp!=null){

            // Clears a pending reset lock, since the reset response may never arrive after a
            // reconnect.
            if (LockForResetCountShuffle) {
                LockForResetCountShuffle = false;
            }
            _comp.RemoveAndAddEventListener();
            // Closes any waiting mask opened before the reconnect so the window does not stay
            // blocked.
            UIWaitingResponseWnd.CloseResponseWnd();
		}
	}
	/// <summary>
	/// 添加组件引用.
	/// </summary>
	public override void AddReference()
    {
        base.AddReference();
		// The component lives on the "Anchors" child and is added there when the prefab lacks it.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionCasinoWndComponent>();
		if (_comp == null) {
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionCasinoWndComponent> ();
		}
        AddSubPanel(_comp);
    }
    #endregion
    private void _OnCloseCallBack() {
        _comp._BackBtnOnClick(null);
    }
    /// <summary>
    /// 锁住，防止点击之后收到前一次的重置消息  强制阻止协议返回后的销毁行为
    /// 目前只是兼容重置计数器之后 造成的重复销毁问题
    /// 产生原因：2处控制代码中，2处都有销毁卡牌的代码。重置次数完，再次点击重置，由于没有立即返回，导致卡牌被移除。
    /// 但是消息返回，并且次数有效，导致顺序逻辑再次移除已经被移除的。
    /// </summary>
    public bool LockForResetCountShuffle {
        get;
        private set;
    }

    /// <summary>
    /// 检查当前重置次数.如果超过最大次数，则将进入不回复状态.需要继续点击才可以正常.是否进入不回复状态
    /// </summary>
    /// <returns><c>true</c>, if reamain reset count was checked, <c>false</c> otherwise.</returns>
    public bool CheckReaminResetCount() {
        // Resets count as available only when the player is in a union, the casino tech is
        // unlocked and at least one reset remains.
        if (!AllWndInstance.Instance.UIUnionWndInstance.hasUnion) {
            return false;
        }


        if (!IsCanEnterCasino()) {
            return false;
        }
        if (GetRemainResetCount() > 0) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 暂时启用自动赌坊
    /// </summary>
    /// <returns></returns>
    public bool IsCanEnterCasino() {
        if (AllWndInstance.Instance.UIUnionTechWndInstance.TechCasinoLevel() > 0) {
            return true;
        }
        return false;
    }

    public void RequestOpenFactionCasinoCard(int slotIndex) {
        // When the card has a cost and gold is short, the VIP tip opens with the shortfall. For
        // example, a cost of 50 with 30 gold passes 20.
        if (CurCasinoCardCost() > 0 && Player.LocalPlayer.Property.YuanBao < CurCasinoCardCost()) {
            int nextVIPLevel = Player.LocalPlayer.Property.VIPLevel.Value + 1;//提交的参数，服务器无法判定上限

            AllWndInstance.Instance.UIUnionCasinoWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance
                .SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, nextVIPLevel, CurCasinoCardCost() - (int)Player.LocalPlayer.Property.YuanBao.Value);
            return;
        }
        LockForResetCountShuffle = false;
        UIWaitingResponseWnd.OpenResponseWnd(1f);
        // The slot is sent as a byte, so slot indices must be between 0 and 255.
        PlayerCellInvoker.PlayerRequestOpenFactionCasinoCard(Player.LocalPlayer, (byte)slotIndex);
    }

    public int GetRemainResetCount() {
        int remainResetCount = 0;
         int maxResetCount = 0;
        // The player property holds resets already used. For example, a maximum of 3 with 1 used
        // returns 2, and 5 used returns 0 rather than a negative number.
        remainResetCount = Player.LocalPlayer.Property.CasinoResetCount.Value;
        FactionTechPropertyList techPropertyList = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.TechPropertyList;
        // The second tech entry supplies the level. A missing tech row leaves the maximum at 0, so
        // no resets remain.
        FactionTechProperty techProperty = techPropertyList[1];
        FactionTechnologyStruct techStructData = ViSealedDB<FactionTechnologyStruct>.GetData(techProperty.TechLevel);
        if (techStructData != null) {
            maxResetCount = techStructData.CasinoResetMax;
        }
        int tmpRemainResetCount = maxResetCount - remainResetCount;
        return (tmpRemainResetCount >= 0) ? tmpRemainResetCount : 0;
    }

    public void RequestResetFactionCasino() {

        // 如果还没有卡牌被翻开，不可以重置
        if (!IsAnyOneCardAlreadyBuy()) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, IsAnyOneCardAlreadyBuyTips);
            return;
        } 
        //判断一下赌场科技研究等级是不是>0的，不然直接返回，给玩家提示
        if (AllWndInstance.Instance.UIUnionTechWndInstance.TechCasinoLevel() == 0) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(106670).Name);
            return;
        }
        int remainResetCount = GetRemainResetCount();
        if (remainResetCount == 0) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, noRestTimes);
            return;
        }
        //锁定前端，添加遮罩
        LockForResetCountShuffle = true;
        
        UIWaitingResponseWnd.OpenResponseWnd();
        PlayerCellInvoker.PlayerRequestResetFactionCasino(Player.LocalPlayer);
    }

    /// <summary>
    /// 是否已经至少有一个被翻过的了
    /// </summary>
    /// <returns></returns>
    private bool IsAnyOneCardAlreadyBuy() {
        var tmpArray = Player.LocalPlayer.Property.FactionCasinoItemList.Array;
        // A missing array counts as no opened card.
        if (tmpArray != null) {
            return tmpArray.Any(item => item.Property.AlreadyOpened > 0);
        }
        return false;
    }

    /// <summary>
    /// True when at least one card is still unopened. A missing array gives false.
    /// </summary>
    public bool IsAnyOnceCardNotAlreadyBuy() {
        var tmpArray = Player.LocalPlayer.Property.FactionCasinoItemList.Array;
        if (tmpArray != null) {
            return tmpArray.Any(item => item.Property.AlreadyOpened == 0);
        }
        return false;
    }

    public int CurCasinoCardCost() {
        // The next card number is the opened count plus one, read as a table row. For example, 3
        // opened cards read row 4, and 8 or more opened cards stay on row 8.
        int nextStepNumber = 1;//当前需要翻开第几张序号，初始化为1
        ViReceiveDataArray<ReceiveDataCasinoItemProperty,CasinoItemProperty> tmpDataArray = Player.LocalPlayer.Property.FactionCasinoItemList;
        for (int i = 0; i < tmpDataArray.Count; i++) {
            if (tmpDataArray[i].Property.AlreadyOpened > 0) {
                nextStepNumber += 1;
            }
        }
        if (nextStepNumber>=1 && nextStepNumber<= 8) {
            return ViSealedDB<FactionCasinoStruct>.GetData(nextStepNumber).CostMoney;
        } else if (nextStepNumber > 8) {
            return ViSealedDB<FactionCasinoStruct>.GetData(8).CostMoney;
        }
        return 0;
    }
}
