/*
 * Window controller for the discount store activity, holding store state and the requests and
 * responses around it. Open and Show register the window with the bottom bar, and closing through
 * the bar calls Back on the parent. The tab red dots are computed from the local player's recharge
 * shop data and from DiscountStoreTotalRechargeBuyCount. A shop data response stores the list,
 * updates the main-screen activity button and then requests the total buy count. The count
 * response stores the number and runs a one-shot callback set through SetBuyCountRequestEndDele.
 */
using System.Collections.Generic;

public class UIDiscountStoreActivityWnd : ViewController
{
    /// <summary>
    /// One-shot callback run by the next total-buy-count response and then cleared.
    /// </summary>
    private UIDelegate.Dele _onBuyCountRequestEnd;

    public UIDiscountStoreActivityWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1) { }

    public UIDiscountStoreActivityWndComponent Comp
    {
        get;
        private set;
    }

    public List<RechargeShopProperty> CurrRechargeShopPropertyList = new List<RechargeShopProperty>();

    public override void Open()
    {
        // Registering with the bottom bar passes the close callback, so closing from the bar goes
        // back through the parent.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Open();
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Show();
        // The component exists only after AddReference, so red dots are refreshed only when it is
        // present.
        if (Comp != null)
        {
            Comp.RefreshTabsRedDot();
        }
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        // After a reconnect the component rebinds its listeners for the shop items, rewards and
        // current shop ID.
        if(Comp != null)
        {
            Comp.RechargeShopItemListBindEventListener();
            Comp.RechargeShopRewardListBindEventListener();
            Comp.NowRechargeShopIDBindEventListener();
        }
    }
    public override void AddReference()
    {
        base.AddReference();

        // The component is taken from the "Anchors" child and added there if missing, then
        // registered as a sub panel.
        Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDiscountStoreActivityWndComponent>();
        if (Comp == null)
        {
            Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDiscountStoreActivityWndComponent>();
        }

        AddSubPanel(Comp);
    }
    void _OnCloseCallBack()
    {
        GetParent().Back();
    }
    #region Fun
    public bool AllRedDotShow()
    {
        // Short-circuits, so later tabs are checked only when earlier ones show no dot.
        return TabDiscountRedDotShow() || TabRechargeFavorableRedDotShow()||TabGeneralWelfareRedDotShow();
    }
    public bool TabDiscountRedDotShow()
    {
        // The discount tab shows a dot as soon as any shop item has AlreadyBuy equal to 0.
        foreach (var dic in Player.LocalPlayer.Property.RechargeShopItemList.Array)
        {
            ViStreamUInt16 theindex = dic.Key;
            ReceiveDataMarketShopItemProperty TheGoods = dic.Value.Property;
            if(TheGoods.AlreadyBuy==0)
            {
                return true;
            }
        }
        return false;
    }
    public bool TabRechargeFavorableRedDotShow()
    {
        // A dot needs a score of at least 100 and a non-zero current shop ID.
        if (Player.LocalPlayer.Property.RechargeShopScore.Value < 100)
        {
            return false;
        }
        if (Player.LocalPlayer.Property.NowRechargeShopID == 0)
        {
            return false;
        }
        return true;
    }
    public bool TabGeneralWelfareRedDotShow()
    {
        // The entry at index 0 is skipped. Each later entry counts when the total buy count has
        // reached its ID.
        for (int i = 0; i < ViSealedDB<RechargeTotalBuyRewardStruct>.Datas.Count; i++)
        {
            if(i == 0)
            {
                continue;
            }
            RechargeTotalBuyRewardStruct everStruct = ViSealedDB<RechargeTotalBuyRewardStruct>.Datas[i];
            if (this.DiscountStoreTotalRechargeBuyCount >= everStruct.ID)
            {
                ReceiveDataInt8Property iseceived;
                ViStreamUInt32 temp = new ViStreamUInt32((uint)everStruct.ID);
                // A reached reward counts as unclaimed when it is missing from the reward list or
                // its value is 0.
                var exists = Player.LocalPlayer.Property.RechargeShopRewardList.TryGetValue(temp, out iseceived);
                if (!exists)
                {
                    return true;
                }
                if (iseceived.Value == 0)
                {
                    return true;  
                }
            }
        }
        return false;
    }
    #region  Req
    public void RequestRechargeShopData()
    {
        PlayerCellInvoker.PlayerRequestRechargeShopData(Player.LocalPlayer);
    }
    public void RequestBuyRechargeShopItem(uint buyIndex)
    {
        PlayerCellInvoker.BuyRechargeShopItem(Player.LocalPlayer, buyIndex);
    }
    public void RequestReceiveRechargeShopReward(uint RechargeRewardID)
    {
        PlayerCellInvoker.PlayerRequestReceiveRechargeShopReward(Player.LocalPlayer, RechargeRewardID);
    }
    public void RequestTotalRechargeBuyChount()
    {
        PlayerCellInvoker.PlayerRequestTotalRechargeBuyCount(Player.LocalPlayer);
    }
    #endregion
    #region Res
    public bool ActivityIconNeedShow
    {
        get
        {
            if (this.CurrRechargeShopPropertyList.Count > 0)
            {
                // Server time and the first shop's start and end times are all divided by 100
                // before comparing. The icon shows only strictly between start and end.
                long curtime = (long)(ViTimerInstance.ServerTime / 100);
                long rechargeshopstart = this.CurrRechargeShopPropertyList[0].StartTime / 100;
                long rechargeshopend = this.CurrRechargeShopPropertyList[0].EndTime / 100;

                if (curtime > rechargeshopstart && curtime < rechargeshopend)
                {
                    return true;
                }
            }
            return false;
        }
    }
    public void OnResponeRechargeShopDataCallBack(List<RechargeShopProperty> RechargeShopPropertyList)
    {
        CurrRechargeShopPropertyList = RechargeShopPropertyList;

        if (GameWorld.Instance.IsInBigSpace())
        {
            if (AllWndInstance.Instance.MainWndInstance != null && AllWndInstance.Instance.MainWndInstance.Comp != null)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshDiscountStoreBtnActivityItem(ActivityIconNeedShow);
            }
        }
        // The total count request is chained after every shop data response, which in turn
        // triggers the pending callback.
        RequestTotalRechargeBuyChount();

    }
    public void OnResponeTotalRechargeBuyCount(int thecount)
    {
        // The count is stored before the callback runs, so the callback sees the new value.
        DiscountStoreTotalRechargeBuyCount = thecount;
        if (_onBuyCountRequestEnd != null)
        {
            _onBuyCountRequestEnd();
            _onBuyCountRequestEnd = null;
        }
    }
    #endregion
    public int DiscountStoreTotalRechargeBuyCount
    {
        get;
        private set;
    }

    public void SetBuyCountRequestEndDele(UIDelegate.Dele endDele)
    {
        // Setting a new callback replaces any pending one, so only the latest caller is notified.
        _onBuyCountRequestEnd = null;
        _onBuyCountRequestEnd = endDele;
    }

    #endregion
}
