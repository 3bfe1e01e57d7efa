/*
 * Runs the quantity-and-confirm dialog for the single shop entry held in mShopItem. AddReference
 * binds the view and calls Refresh, which draws the item and starts the quantity at 1. The chosen
 * quantity and its cost live only in the LblBuyNum and LblBuyCost label texts: RefreshNumAndCost
 * writes them and the button handlers read them back. Every button first passes CheckCanBuyState,
 * which closes the dialog once mIsShopRefresh has been set from outside or the activity has
 * closed. Buying attaches a one-shot watcher to the entry's BuyCount, sends the request, and
 * closes the dialog when that count changes.
 */
using System;
using UnityEngine;

public class ApplanetBuyWnd : ViewController
{
    //引用
    private ApplanetBuyWndView mView           = null;                   //view 

    //数据
    public ReceiveDataBlackShopItemProperty mShopItem = null;
    /// <summary>
    /// Set to true from outside while the dialog is open; after that, any button shows notice 474
    /// and closes the dialog instead of acting.
    /// </summary>
    public bool                             mIsShopRefresh = false;
    

    //回调
    private ViAsynCallback<ViReceiveDataNode, object> _buyCountCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    //主
    public ApplanetBuyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void AddReference()
    {
        base.AddReference();
        mView = WndRootGameobject.GetComponent<ApplanetBuyWndView>();
        Refresh();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        //关闭
        UIEventListener.Get(mView.BtnClose).onClick = OnBtnCloseClick;
        //加
        UIEventListener.Get(mView.BtnAdd).onClick = OnBtnAddClick;
        //减
        UIEventListener.Get(mView.BtnSubtract).onClick = OnBtnSubtractClick;
        //最大
        UIEventListener.Get(mView.MaxButton).onClick = OnMaxButtonClick;
        //购买
        UIEventListener.Get(mView.BtnBuy.gameObject).onClick = OnBtnBuyClick;
    }
    

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        if (_buyCountCallBack != null)
        {
            _buyCountCallBack.End();
        }
    }

    private bool CheckCanBuyState()
    {
        // Tested before the time window, so a changed shop list closes the dialog even while the
        // activity is still open.
        if (mIsShopRefresh)
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(474), string.Empty);
            OnBtnCloseClick();
            return false;
        }
        //检查时间
        if (!ActivityManager.Instance.CheckApplanetOpenState())
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(477), string.Empty);
            OnBtnCloseClick();
            return false;
        }
        return true;
    }

    //购买
    private void OnBtnBuyClick(GameObject go)
    {
        if (!CheckCanBuyState())
        {
            return;
        }

        // The cost is read back from the label RefreshNumAndCost last wrote (3 units at a price of
        // 20 give 60) and compared with the player's YuanBao.
        int cost = System.Convert.ToInt32(mView.LblBuyCost.text);
        if (cost > Player.LocalPlayer.Property.YuanBao)
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(443), string.Empty);
        }
        else
        {
            XLUtils.ShowUIWaitingResponseWnd(5f);

            // Ending the watcher before attaching ties it only to this request, even when Buy is
            // pressed again before a reply.
            _buyCountCallBack.End();
            mShopItem.BuyCount.CallbackList.Attach(_buyCountCallBack, OnBuyCountCallBack);
            int buy_num = System.Convert.ToInt32(mView.LblBuyNum.text);
            PlayerCellInvoker.BuyBlackShopItem(Player.LocalPlayer, (ushort)mShopItem.SlotID, (uint)buy_num);
        }
    }

    private void OnBuyCountCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Ended first so only the first BuyCount change after a request is handled; the dialog
        // then reports success, drops the waiting window and closes.
        _buyCountCallBack.End();
        XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(483), string.Empty);
        UIWaitingResponseWnd.CloseResponseWnd();
        OnBtnCloseClick();
    }

    //最大
    private void OnMaxButtonClick(GameObject go)
    {
        if (!CheckCanBuyState())
        {
            return;
        }

        int buy_num = System.Convert.ToInt32(mView.LblBuyNum.text);
		// Remaining stock is the limit minus what has been bought, clamped at 0. With a limit of 5
		// and 3 bought it is 2, so Max jumps from 1 straight to 2, while a quantity already at 2
		// shows notice 485.
		int remain_item_count = mShopItem.BuyLimitCount.Value - mShopItem.BuyCount.Value;
        remain_item_count = System.Math.Max(remain_item_count, 0);

        if (buy_num < remain_item_count)
        {
            RefreshNumAndCost(remain_item_count);
        }
        else
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(485), string.Empty);
        }
    }

    //减
    private void OnBtnSubtractClick(GameObject go)
    {
        if (!CheckCanBuyState())
        {
            return;
        }

        int buy_num = System.Convert.ToInt32(mView.LblBuyNum.text);
        // The quantity never drops below 1; at 1 the button shows notice 484 instead.
        if (buy_num > 1)
        {
            buy_num--;
            RefreshNumAndCost(buy_num);
        }
        else
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(484), string.Empty);
        }
    }

    //加
    private void OnBtnAddClick(GameObject go)
    {
        if (!CheckCanBuyState())
        {
            return;
        }

        int buy_num = System.Convert.ToInt32(mView.LblBuyNum.text);
		int remain_item_count = mShopItem.BuyLimitCount.Value - mShopItem.BuyCount.Value;
        remain_item_count = System.Math.Max(remain_item_count, 0);

        // Increments only while below the remaining stock: with 2 left, 1 goes to 2 and the next
        // press shows notice 485. With nothing left, the quantity stays at its starting 1.
        if (buy_num < remain_item_count)
        {
            buy_num++;
            RefreshNumAndCost(buy_num);
        }
        else
        {
            XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(485), string.Empty);
        }
    }

    //关闭
    public override void Close()
    {
        // Fields are cleared after the base close, so the next opening needs a fresh mShopItem and
        // starts with the refresh flag off.
        base.Close();
        mShopItem = null;
        mView = null;
        mIsShopRefresh = false;
    }

    /// <summary>
    /// The defaulted parameter lets other code call this directly, as CheckCanBuyState and
    /// ApplanetWnd do.
    /// </summary>
    public void OnBtnCloseClick(GameObject go = null)
    {
        GetParent().Back();
    }

    //功能
    private void Refresh()
    {
        if (mShopItem != null)
        {
            ActivityHelper.RemoveChildrenImmediate(mView.ItemInstanceContainer);
            int remain_item_count = mShopItem.BuyLimitCount.Value - mShopItem.BuyCount.Value;
            remain_item_count = System.Math.Max(remain_item_count, 0);

			GameObject item = UICommonItemHeadComponent.CreateItemGameObject(
				mView.ItemInstanceContainer.transform, 
				(GameItemType)mShopItem.ItemType.Value, 
				(int)mShopItem.ItemID.Value,
				mShopItem.ItemCount.Value
			, false, true);
            item.SetActive(true);
            item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            item.transform.localPosition = Vector3.zero;

            var rewardHeadComponent = item.GetComponent<UICommonItemHeadComponent>();
			mView.LblName.text = XLUtils.GetItemName((int)mShopItem.ItemID.Value, (GameItemType)mShopItem.ItemType.Value);

            mView.LblRemainNum.text = ActivityHelper.GetStrFromUITextStruct(473) + remain_item_count.ToString();
            mView.LblBuyNumPre.text = ActivityHelper.GetStrFromUITextStruct(472);
            mView.LblBuyCostPre.text = ActivityHelper.GetStrFromUITextStruct(471);

            // Every refresh resets the quantity to 1 and the cost to one unit's price.
            RefreshNumAndCost(1);
        }
    }

    //刷新计算
    private void RefreshNumAndCost(int buyNum)
    {
        // Writes the quantity and its total, e.g. 4 × 15 = 60; these texts are the only record of
        // the chosen amount.
        mView.LblBuyNum.text = buyNum.ToString();
        mView.LblBuyCost.text = (buyNum * mShopItem.ItemNowPrice.Value).ToString();
    }
}
