/*
 * Runs the shop list window. It fills a UIDragPanelOptimise list from the local player's
 * BlackShopItemPropertyList, drives two per-second countdowns as coroutines on the view, and
 * starts purchases straight from each row. AddReference finds the view, subscribes to
 * LastBlackRefreshTime and to array changes of the item list, then builds the list and starts the
 * timers. Inserts, deletes and clears rebuild the whole list and flag an open ApplanetBuyWnd;
 * single updates redraw only the matching visible row; a reset stops both countdowns. Each row's
 * buy button carries its item as bound data, which the click handler reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ApplanetWnd : ViewController
{
    //view 
    private ApplanetWndView mView = null;               //view 

    //回调
    private ViAsynCallback<ViStreamUInt16, ReceiveDataBlackShopItemProperty> mShopItemPropertyCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataBlackShopItemProperty>();
    /// <summary>
    /// Subscription on LastBlackRefreshTime; like mShopItemPropertyCallback, it is ended in
    /// DeleteReference and ended again before being attached in AddReference.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> mBlackShopRefreshTime = new ViAsynCallback<ViReceiveDataNode, object>();

    //回调
    private ViAsynCallback<ViReceiveDataNode, object> _buyCountCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    //主
    public ApplanetWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }

    /// <summary>
    /// Open and Show both register this window with the bottom bar, passing OnBtnBackClick as its
    /// back action and text 486; Close releases it.
    /// </summary>
    public override void Open()
    {
        base.Open();
        //更换底部界面上的标示
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, OnBtnBackClick, 486, null);
    }

    public override void Show()
    {
        //更换底部界面上的标示
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, OnBtnBackClick, 486, null);
        base.Show();
    }

    private void OnBtnBackClick()
    {
        GetParent().Back();
    }

    public override void Close()
    {
        // The bottom bar is released before the base close. mView is cleared afterwards, but the
        // coroutines test it for null only when they start.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
        mView = null;
    }

    private void RefreshTimeView()
    {
        // Runs only while the view is active in the hierarchy, as Unity coroutines need an active
        // object. StopAllCoroutines first keeps a repeated call from leaving two loops per label.
        if (mView != null && mView.gameObject.activeInHierarchy)
        {
            mView.StopAllCoroutines();
            mView.StartCoroutine(RefreshRemainTimeEnum());
            mView.StartCoroutine(RefreshRefreshTimeEnum());
        }
    }

    //刷新剩余时间
    private IEnumerator RefreshRemainTimeEnum()
    {
        if (mView == null || mView.LblRemainTime == null)
        {
            yield break;
        }

        // The end time comes from the ACTION_BLACK_MARKET operator action; without that action the
        // label is left untouched.
        OperatorActionStruct item = ActivityHelper.GetOperatorActionStruct(OperatorActionType.ACTION_BLACK_MARKET);

        if (item == null)
        {
            yield break;
        }

        bool is_running = true;
        long end_time = ActivityHelper.GetDateTimeTotalSeconds(item.EndTime, (EActivityTimeType)item.TimeType);

        while (is_running)
        {
            // Server time divided by 100 is compared with the end time, and the split below treats
            // the difference as seconds. For example, 3725 left gives hour 1, minute 2, second 5,
            // shown as 01, 02, 05.
            long curr_time = (long)(ViTimerInstance.ServerTime / 100);
            long remain_time = end_time - curr_time;
            remain_time = Math.Max(remain_time, 0);

            long hour = remain_time / 3600;
            remain_time %= 3600;
            long minute = remain_time / 60;
            long second = remain_time % 60;

            string str_content = string.Format(ActivityHelper.GetStrFromUITextStruct(475), hour.ToString("d2"), minute.ToString("d2"), second.ToString("d2"));
            
            if (mView.LblRemainTime.text != str_content)
            {
                mView.LblRemainTime.text = str_content;
            }

            // Once time has run out, the loop ends after drawing all zeros; otherwise it waits one
            // second.
            if (remain_time <= 0)
            {
                is_running = false;
            }
            else
            {
                yield return new WaitForSeconds(1.0f);
            }
        }

        yield return null;
    }

    //刷新刷新时间
    private IEnumerator RefreshRefreshTimeEnum()
    {
        if (mView == null || mView.LblRefreshTime == null)
        {
            yield break;
        }

        bool is_running = true;

        while (is_running)
        {
            // The end time is read again each second, so a new LastBlackRefreshTime is picked up
            // by the running loop; it is divided by 100 to match the server time.
            long end_time = Player.LocalPlayer.Property.LastBlackRefreshTime.Value / 100;
            long curr_time = (long)(ViTimerInstance.ServerTime / 100);
            long remain_time = end_time - curr_time;
            remain_time = Math.Max(remain_time, 0);

            long hour = remain_time / 3600;
            remain_time %= 3600;
            long minute = remain_time / 60;
            long second = remain_time % 60;

            string str_content = string.Format(ActivityHelper.GetStrFromUITextStruct(476), hour.ToString("d2"), minute.ToString("d2"), second.ToString("d2"));

            if (mView.LblRefreshTime.text != str_content)
            {
                mView.LblRefreshTime.text = str_content;
            }

            if (remain_time <= 0)
            {
                is_running = false;
            }
            else
            {
                // Shows the label again while time remains, since an array reset hides it.
                if (!mView.LblRefreshTime.gameObject.activeSelf)
                {
                    mView.LblRefreshTime.gameObject.SetActive(true);
                }
                yield return new WaitForSeconds(1.0f);
            }
        }
        yield return null;
    }

    public override void DeleteReference()
    {
        base.DeleteReference();
        mShopItemPropertyCallback.End();
        mBlackShopRefreshTime.End();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The view component sits on the child named Anchors and is added there at runtime when
        // the prefab lacks it.
        mView = WndRootGameobject.transform.Find("Anchors").GetComponent<ApplanetWndView>();
        if (mView == null)
        {
            mView = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ApplanetWndView>();
        }
        AddSubPanel(mView);

        // Both handles are ended before attaching, so each is tied only to the subscription made
        // here.
        mShopItemPropertyCallback.End();
        mBlackShopRefreshTime.End();
        Player.LocalPlayer.Property.LastBlackRefreshTime.CallbackList.Attach(mBlackShopRefreshTime, OnBlackShopRefreshTimeCallback);
        Player.LocalPlayer.Property.BlackShopItemPropertyList.UpdateArrayCallbackList.Attach(mShopItemPropertyCallback, OnBuyCallback);

        Refresh();
        RefreshTimeView();
    }

    //客户端重新连接
    public override void OnReconnectHandle()
    {
        Refresh();
        RefreshTimeView();
        // After reconnecting, the list and timers are rebuilt and an open buy dialog is closed.
        if (AllWndInstance.Instance.applanetBuyWnd.IsOpen())
        {
            AllWndInstance.Instance.applanetBuyWnd.OnBtnCloseClick();
        }
    }

    //刷新时间的回调
    private void OnBlackShopRefreshTimeCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Restarts the refresh countdown by name when LastBlackRefreshTime changes.
        mView.StopCoroutine("RefreshRefreshTimeEnum");
        mView.StartCoroutine("RefreshRefreshTimeEnum");
    }

    //购买反馈
    private void OnBuyCallback(uint eventID, ViStreamUInt16 key, ReceiveDataBlackShopItemProperty node)
    {
        switch ((ViDataArrayOperator)eventID)
        {
            //添加一项
            case ViDataArrayOperator.DATA_ARRAY_OP_INSERT:
            case ViDataArrayOperator.DATA_ARRAY_OP_DELETE:
            case ViDataArrayOperator.DATA_ARRAY_OP_CLEAR:
                // Inserts, deletes and clears all rebuild the list. An open buy dialog gets
                // mIsShopRefresh, so its next button press closes it with notice 474.
                if (AllWndInstance.Instance.applanetBuyWnd.IsOpen())
                {
                    AllWndInstance.Instance.applanetBuyWnd.mIsShopRefresh = true;
                }
                Refresh();
                mView.StopCoroutine("RefreshRemainTimeEnum");
                mView.StartCoroutine("RefreshRemainTimeEnum");
                break;
            //修改一项
            case ViDataArrayOperator.DATA_ARRAY_OP_UPDATE:
                {
                    //刷新
                    int refreshIndex = mView.PanelOptimise.DataList.IndexOf(node);
                    if (refreshIndex != -1)
                    {
                        int soltCount = mView.PanelOptimise.Gc.controlList.Count;
                        for (int i = 0; i < soltCount; i++)
                        {
                            GameObject item_obj = mView.PanelOptimise.Gc.controlList[i];

                            string[] split = item_obj.name.Split(new char[] { '_' });
                            if (split.Length > 1)
                            {
                                int selfIndex = Convert.ToInt32(split[1]);
                                if (selfIndex == refreshIndex)
                                {
                                    ApplanetTemplateView view = item_obj.GetComponent<ApplanetTemplateView>();
                                    RefreshView(node, view);
                                    break;
                                }
                            }
                        }
                    }
                }
                break;
            //重设一组
            case ViDataArrayOperator.DATA_ARRAY_OP_RESET:
                // A reset stops both countdowns, puts text 477 in the remaining-time label and
                // hides the refresh label.
                mView.StopCoroutine("RefreshRefreshTimeEnum");
                mView.StopCoroutine("RefreshRemainTimeEnum");
                mView.LblRemainTime.text = ActivityHelper.GetStrFromUITextStruct(477);
                mView.LblRefreshTime.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    //刷新
    private void Refresh()
    {
        //刷新数据
        List<ReceiveDataBlackShopItemProperty> itemList_1 = new List<ReceiveDataBlackShopItemProperty>();

        // Entries with ItemID 0 are left out, so list indices count only filled entries.
        foreach (var pair in Player.LocalPlayer.Property.BlackShopItemPropertyList.Array)
        {
            if (pair.Value.Property.ItemID == 0)
            {
                continue;
            }
            itemList_1.Add(pair.Value.Property);
        }
		mView.PanelOptimise.Begin(itemList_1, OnRefreshCallBack);
    }

	void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		ReceiveDataBlackShopItemProperty item_from_server = (ReceiveDataBlackShopItemProperty)dataElement;
		ApplanetTemplateView view = go.GetComponent<ApplanetTemplateView>();
        RefreshView(item_from_server, view);
	}

    //界面刷新
    private void RefreshView(ReceiveDataBlackShopItemProperty item_from_server, ApplanetTemplateView view)
    {
        if (item_from_server == null || view == null)
        {
            return;
        }

		// A row is sold out only when a limit is set and purchases have reached it; the buy button
		// is then hidden and StateIcon shown.
		if (item_from_server.BuyLimitCount.Value != 0 && item_from_server.BuyCount.Value >= item_from_server.BuyLimitCount.Value)
        {
            view.StateIcon.SetActive(true);
            view.BtnBuy.gameObject.SetActive(false);
        }
        else
        {
            view.StateIcon.SetActive(false);
            view.BtnBuy.gameObject.SetActive(true);
        }

		//初始化
		ActivityHelper.RemoveChildrenImmediate(view.ItemInstanceContainer);
		// Limit minus purchases, e.g. 5 and 2 give 3; the clamp at 0 comes after the discount tag
		// is drawn.
		int remain_item_count = item_from_server.BuyLimitCount.Value - item_from_server.BuyCount.Value;

		GameObject item = UICommonItemHeadComponent.CreateItemGameObject(
			view.ItemInstanceContainer.transform, 
			(GameItemType)item_from_server.ItemType.Value, 
			(int)item_from_server.ItemID.Value,
			item_from_server.ItemCount.Value
		, true,true);
		item.SetActive(true);
		item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        // The icon sits 53 units above the container's origin at unit scale.
        item.transform.localPosition = new Vector3(0f, 53f, 0f);

		UICommonItemHeadComponent rewardHeadComponent = item.GetComponent<UICommonItemHeadComponent>();
		if (rewardHeadComponent != null && !rewardHeadComponent.m_ItemCountLabel.gameObject.activeSelf)
		{
			rewardHeadComponent.m_ItemCountLabel.gameObject.SetActive(true);
		}

		ItemBuyType buy_status = (ItemBuyType)item_from_server.ItemStatus.Value;
        // The tag background is reset on each redraw, because the same row object may earlier have
        // shown an ITEM_BUY_REMAI entry.
        view.DiscountBg.spriteName = "TuiJianYeQian";
        if (buy_status == ItemBuyType.ITEM_BUY_ZHEKOU)
        {
            view.DiscountContainer.SetActive(true);
            // The ratio of prices times ten, truncated: 80 against 100 gives 8, 45 against 100
            // gives 4, and anything under a tenth becomes 1 after the clamp. It is shown through
            // XLUtils.ArabicNumToChn followed by text 479.
            int zhe_kou = (int)(item_from_server.ItemNowPrice.Value / (float)item_from_server.ItemOldPrice.Value * 10);
            zhe_kou = Math.Max(zhe_kou, 1);
            view.LblDiscount.text = XLUtils.ArabicNumToChn(zhe_kou) + ActivityHelper.GetStrFromUITextStruct(479);
        }
        else if (buy_status == ItemBuyType.ITEM_BUY_REMAI)
        {
            view.DiscountBg.spriteName = "HuoBaoYeQian";
            view.DiscountContainer.SetActive(true);
            view.LblDiscount.text = ActivityHelper.GetStrFromUITextStruct(480);
        }
        else
        {
            view.DiscountContainer.SetActive(false);
        }

		view.LblName.text = XLUtils.GetItemName((int)item_from_server.ItemID.Value, (GameItemType)item_from_server.ItemType.Value);
        remain_item_count = Math.Max(remain_item_count, 0);
        view.LblRemainNum.text = ActivityHelper.GetStrFromUITextStruct(481) + remain_item_count.ToString();
		view.LblCost.text = item_from_server.ItemNowPrice.Value.ToString();

        // Rows with nothing left get the sold-out handler and no bound data. With a limit of 0 the
        // clamped count is 0 too, so such rows also take this path while their buy button stays
        // visible.
        if (remain_item_count <= 0)
        {
            UIEventListener.Get(view.BtnBuy.gameObject).onClick = OnSaleAllClick;
            ActivityHelper.SetBindData(view.BtnBuy.gameObject, null);
        }
        else
        {
            UIEventListener.Get(view.BtnBuy.gameObject).onClick = OnBtnBuyClick;
            ActivityHelper.SetBindData(view.BtnBuy.gameObject, item_from_server);
        }
        
        // Each newly created icon gets a UIDragPanelOptimiseContent pointing at this list's
        // PanelOptimise, added only when the icon lacks one.
        if (mView != null)
        {
            UIDragPanelOptimiseContent clck = item.GetComponent<UIDragPanelOptimiseContent>();
            if (clck == null)
            {
                clck = item.AddComponent<UIDragPanelOptimiseContent>();
                clck.uiDragPanelOptimise = mView.PanelOptimise;
            }
        }
    }

    //已售完点击
    private void OnSaleAllClick(GameObject go)
    {
        XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(482), string.Empty);
    }

    //点击购买物品
    private void OnBtnBuyClick(GameObject go)
    {
        if (!ActivityManager.Instance.CheckApplanetOpenState())
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(477), string.Empty);
            return;
        }

        // The item comes from the data RefreshView bound to the button; a button without it does
        // nothing.
        ReceiveDataBlackShopItemProperty clickedSubPropertyData = ActivityHelper.GetBindData(go) as ReceiveDataBlackShopItemProperty;
        if (clickedSubPropertyData != null)
        {
            newBuyItemFunction(clickedSubPropertyData);
        }
    }

    //购买新物品
    private void newBuyItemFunction(ReceiveDataBlackShopItemProperty item_from_server)
    {
        // Affordability uses one unit's price, while the request asks for the whole remaining
        // stock, e.g. 3 when the limit is 5 and 2 were bought.
        if (item_from_server.ItemNowPrice.Value > Player.LocalPlayer.Property.YuanBao)
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(443), string.Empty);
        }
        else
        {
            XLUtils.ShowUIWaitingResponseWnd(5f);

            _buyCountCallBack.End();
            item_from_server.BuyCount.CallbackList.Attach(_buyCountCallBack, OnBuyCountCallBack);

            int remain_item_count = item_from_server.BuyLimitCount.Value - item_from_server.BuyCount.Value;
            remain_item_count = Mathf.Max(remain_item_count, 0);
            PlayerCellInvoker.BuyBlackShopItem(Player.LocalPlayer, (ushort)item_from_server.SlotID, (uint)remain_item_count);
        }
    }

    private void OnBuyCountCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Handles only the first BuyCount change after a request, reporting success and closing
        // the waiting window.
        _buyCountCallBack.End();
        XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(483), string.Empty);
        UIWaitingResponseWnd.CloseResponseWnd();
    }
}
