/*
 * Shows one half-price offer for the selected tab. Refresh looks up the HalfRewardStruct row by
 * mTabProperty.mID and draws its item icon, name, shown cost, real cost and buy button. Show
 * subscribes to changes in the player's half-reward list and asks the server for the remaining
 * count, which comes back through RefreshHalfRewardNum and is kept in leftCount. The button shows
 * sold out when the row's buy state is 1 or leftCount is 0. A click checks the count and the
 * player's YuanBao, then sends a buy request; the reply shows the reward and refreshes the
 * seven-days window, with mReceiveData holding the pending row in between.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 半价物品组件
/// </summary>
public class SevenDaysHalfRewardComp : MonoBehaviour
{
    /// <summary>
    /// 当前分页属性
    /// </summary>
    [HideInInspector]
    public SevenDaysRightComp.TabProperty mTabProperty;

    /// <summary>
    /// 物品容器
    /// </summary>
    public GameObject ItemContainer;

    /// <summary>
    /// 物品名称
    /// </summary>
    public UILabel LblItemName;

    /// <summary>
    /// 旧价格显示前缀
    /// </summary>
    public UILabel LblOldPricePre;
    
    /// <summary>
    /// 旧价格图标
    /// </summary>
    public UISprite OldPriceIcon;
    
    /// <summary>
    /// 旧价格显示
    /// </summary>
    public UILabel LblOldPrice;

    /// <summary>
    /// 新价格显示前缀
    /// </summary>
    public UILabel LblPricePre;

    /// <summary>
    /// 新价格图标
    /// </summary>
    public UISprite PriceIcon;
    
    /// <summary>
    /// 新价格显示
    /// </summary>
    public UILabel LblPrice;
    
    /// <summary>
    /// 购买按钮
    /// </summary>
    public UIButton BtnBuy;

    /// <summary>
    /// 购买按钮上的文字
    /// </summary>
    public UILabel LblBtnBuy;

    /// <summary>
    /// 剩余数量
    /// </summary>
    public UILabel LblRemainNum;

    /// <summary>
    /// 临时存储领取请求的返利数据
    /// </summary>
    ReceiveDataHalfRewardProperty mReceiveData;

    /// <summary>
    /// Remaining count reported by the server; 0 makes the button show sold out.
    /// </summary>
    int leftCount = 0;

    /// <summary>
    /// Created on the first Refresh and reused on later ones.
    /// </summary>
    GameObject ItemIcon;
    /// <summary>
    /// 请求返回后的处理
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _getCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// 动态数组节点改变处理
    /// </summary>
    ViAsynCallback<ViStreamUInt32, ReceiveDataHalfRewardProperty> _changeCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataHalfRewardProperty>();


    public void RefreshHalfRewardNum(int num)
    {
        // The count is stored before the tab check, so a later Refresh still uses it.
        leftCount = num;
        if (mTabProperty == null)
        {
            return;
        }

        HalfRewardStruct item = ViSealedDB<HalfRewardStruct>.GetData(mTabProperty.mID);
        if (item != null)
        {
            // Text 100430 is formatted with the row's TotalBuyCount and the new count as its two
            // arguments.
            LblRemainNum.text = string.Format(ViSealedDB<UITextStruct>.Data(100430).Name, item.TotalBuyCount, num);
        }

        Refresh();
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(this.gameObject, true);
        // Set to 1 until the server reports the real count, so the button does not read as sold
        // out in the meantime.
        leftCount = 1;

        Refresh();

        _changeCallback.End();
        // The change callback is ended and attached again, so Show can be called repeatedly.
        Player.LocalPlayer.Property.HalfRewardPropertyList.UpdateArrayCallbackList.Attach(_changeCallback, OnChangeCallback);

        // Placeholder text, replaced when RefreshHalfRewardNum runs.
        LblRemainNum.text = ViSealedDB<UITextStruct>.Data(100440).Name;

        if (mTabProperty != null)
        {
            // Requests the count for the tab's day index, or for 1 when no tab is set.
            PlayerCellInvoker.PlayerRequestLeftHalfRewardCount(Player.LocalPlayer, (uint)mTabProperty.mDayIndex);
        }
        else
        {
            PlayerCellInvoker.PlayerRequestLeftHalfRewardCount(Player.LocalPlayer, 1);
        }
        
    }

    /// <summary>
    /// 节点改变处理
    /// </summary>
    /// <param name="eventID">事件类型</param>
    /// <param name="key">索引</param>
    /// <param name="node">数据节点</param>
    void OnChangeCallback(uint eventID, ViStreamUInt32 key, ReceiveDataHalfRewardProperty node)
    {
        if (this == null || node == null || mTabProperty == null)
        {
            return;
        }

        HalfRewardStruct item = ViSealedDB<HalfRewardStruct>.GetData((int)key);
        if (item == null)
        {
            return;
        }

        /// 判断是否是此子页面相关的数值改变
        int index = item.ID;
        // Here the row's ID, not a day field, is compared with mDayIndex.
        if (index != mTabProperty.mDayIndex)
        {
            return;
        }
        string[] order = item.TabType.Split(':');
        int itemOrder = Convert.ToInt32(order[0]);
        if (itemOrder != mTabProperty.mOrder)
        {
            return;
        }
        // Structural array changes are ignored; only Modify closes the waiting window and redraws
        // the button.
        switch ((ViDataArrayOperator)eventID)
        {
            /// 插入
            case ViDataArrayOperator.Insert:

                /// 移除
            case ViDataArrayOperator.Remove:

                /// 增加
            case ViDataArrayOperator.Add:

                /// 排序
            case ViDataArrayOperator.Sort:

                /// 清空
            case ViDataArrayOperator.Clear:
                break;

            /// 同步
            case ViDataArrayOperator.Modify:
                {
                    UIWaitingResponseWnd.CloseResponseWnd();
                    RefreshButtonState(item);
                }
                break;

            default:
                break;
        }
    }



    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void Hide()
    {
        NGUITools.SetActive(this.gameObject, false);

        _changeCallback.End();
    }

    /// <summary>
    /// 清缓存数据
    /// </summary>
    public void Clear()
    {
        mTabProperty = null;
        mReceiveData = null;
        // Ends _getCallBack, the same step OnGetCallBack takes first.
        _getCallBack.End();
    }

    /// <summary>
    /// 刷新界面数据
    /// </summary>
    public void Refresh()
    {
        if (mTabProperty == null)
        {
            return;
        }

        HalfRewardStruct item = ViSealedDB<HalfRewardStruct>.GetData(mTabProperty.mID);
        if (item != null)
        {
            RewardItems reward_items = GetRewardItems(item);

            // Unity's bool conversion is false for a null or destroyed object, so a destroyed icon
            // is created again.
            if (!ItemIcon)
            {
                ItemIcon = UICommonItemHeadComponent.CreateItemGameObject(ItemContainer.transform);
            }
            UICommonItemHeadComponent common_item_head_comp = ItemIcon.GetComponent<UICommonItemHeadComponent>();
            common_item_head_comp.SetData((GameItemType)reward_items.ItemType, (int)reward_items.ItemID, true, -1, (int)reward_items.ItemCount, 0, 0, false, false, 0);

            ItemIcon.SetActive(true);

            // Scale and position are reset each time, since the icon is reused.
            ItemIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1);
            ItemIcon.transform.localPosition = Vector3.zero;

            LblItemName.text = XLUtils.GetItemName((int)reward_items.ItemID, (GameItemType)reward_items.ItemType);
            common_item_head_comp.SetEnableTips(true);

            LblOldPricePre.text = ViSealedDB<UITextStruct>.Data(100450).Name;
            LblOldPrice.text = item.ShowCost.ToString();

            LblPricePre.text = ViSealedDB<UITextStruct>.Data(100460).Name;
            LblPrice.text = item.BuyCost.ToString();
            RefreshButtonState(item);
        }
    }

    /// <summary>
    /// 获取物品
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    RewardItems GetRewardItems(HalfRewardStruct item)
    {
        int reward_count = item.ItemCount;

        // The count equals the row's ItemCount; for example ItemCount 5 gives 5.
        int count = reward_count;
        count = Math.Min(count, reward_count);

        RewardItems transform_item = new RewardItems() { ItemType = (byte)item.ItemType.Value, ItemID = (uint)item.ItemID, ItemCount = (uint)count };
        return transform_item;
    }

    /// <summary>
    /// 刷新按钮状态显示
    /// </summary>
    /// <param name="item"></param>
    void RefreshButtonState(HalfRewardStruct item)
    {
        List<HalfRewardStruct> table_datas = ViSealedDB<HalfRewardStruct>.Datas;
        int index = table_datas.IndexOf(item);
        index -= 1;
        index = Math.Max(index, 0);

        /// 设置按钮状态
        LblBtnBuy.text = ViSealedDB<UITextStruct>.Data(100470).Name; ;
        BtnBuy.normalSprite = "HuangSeAnNiu146";
        LblBtnBuy.gradientTop = new Color32(89, 12, 7, 255);
        LblBtnBuy.gradientBottom = new Color32(133, 20, 8, 255);
        LblBtnBuy.effectColor = new Color32(249, 214, 85, 255);

        UIEventListener.Get(BtnBuy.gameObject).onClick = null;


        ReceiveDataHalfRewardProperty ddr_item;
        ViStreamUInt32 k = new ViStreamUInt32((uint)item.ID);
        // The player's entry is looked up by the row ID; if it is missing, the button keeps the
        // buy look with no click handler.
        bool is_ok = Player.LocalPlayer.Property.HalfRewardPropertyList.TryGetValue(k, out ddr_item);

        if (is_ok && ddr_item != null)
        {
                 //无可购买的剩余次数,或数量为0，显示售罄
                if (ddr_item.HalfBuyState == 1 || leftCount == 0)
                {
                    LblBtnBuy.text = ViSealedDB<UITextStruct>.Data(100480).Name;
                    BtnBuy.normalSprite = "HuiSeAnNiu146";
                    LblBtnBuy.gradientTop = new Color32(255, 255, 255, 255);
                    LblBtnBuy.gradientBottom = new Color32(223, 207, 134, 255);
                    LblBtnBuy.effectColor = new Color32(32, 49, 66, 255);

                    // Bound data is cleared; when sold out by count the click still goes to
                    // OnBtnBuyClick, which shows the sold-out notice.
                    ActivityHelper.SetBindData(BtnBuy.gameObject, null);
                    if (leftCount == 0)
                    {
                        UIEventListener.Get(BtnBuy.gameObject).onClick = OnBtnBuyClick;
                    }
                }
                //不是已购买的状态
                else
                {
                    // The receive node is bound so the click handler can find the row key from it.
                    ActivityHelper.SetBindData(BtnBuy.gameObject, ddr_item);

                    UIEventListener.Get(BtnBuy.gameObject).onClick = OnBtnBuyClick;

                }
        }



    }

    /// <summary>
    /// 购买按钮的处理
    /// </summary>
    /// <param name="go">按钮对象</param>
    void OnBtnBuyClick(GameObject go)
    {
        // With no remaining count, a notice window is opened with text 107350 and nothing is sent.
        if (leftCount == 0)
        {
            //数量为0，提示售罄
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(107350).Name));
            return;
        }

        // The as-cast gives null when the bound data is null or of another type, and the click is
        // ignored.
        ReceiveDataHalfRewardProperty mGroup = ActivityHelper.GetBindData(go) as ReceiveDataHalfRewardProperty;
        if (mGroup == null)
        {
            return;
        }

        ViStreamUInt32 key = new ViStreamUInt32();
        // Reverse lookup from the receive node to its key, which is the HalfRewardStruct ID.
        if (Player.LocalPlayer.Property.HalfRewardPropertyList.TryGetKey(mGroup, ref key))
        {
            HalfRewardStruct item = ViSealedDB<HalfRewardStruct>.GetData((int)key);
            if (item != null)
            {

                // Too little YuanBao switches to the gold tip with the next VIP level and the
                // shortfall; for example cost 100 and YuanBao 60 give 40.
                if (Player.LocalPlayer.Property.YuanBao < item.BuyCost)
                {
                    if (AllWndInstance.Instance.SevenDaysActivityWnd.Comp != null)
                    {
                        int vipNextLevel = Player.LocalPlayer.Property.VIPLevel + 1;

                        AllWndInstance.Instance.SevenDaysActivityWnd.Comp.SwitchToGoldTip(vipNextLevel, (int)(item.BuyCost - Player.LocalPlayer.Property.YuanBao.Value));
                    }
                    return;
                }


                /// 显示无响应界面
                XLUtils.ShowUIWaitingResponseWnd(10.0f);
                // The pending row is stored and the callback attached to its HalfBuyState before
                // the request is sent, so a change in buy state runs OnGetCallBack.
                mReceiveData = mGroup;
				_getCallBack.End();
                mGroup.HalfBuyState.CallbackList.Attach(_getCallBack, OnGetCallBack);
				
                PlayerCellInvoker.PlayerRequestBuyHalfReward(Player.LocalPlayer, (uint)item.ID);
            }
        }
    }

    /// <summary>
    /// 返利奖励请求反馈
    /// </summary>
    /// <param name="eventID">事件类型</param>
    /// <param name="node">返回数据子节点</param>
    /// <param name="oldObject">旧对象</param>
    void OnGetCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Ended first, so the handler runs at most once for this attach.
        _getCallBack.End();
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        if (mReceiveData == null)
        {
            return;
        }

        ViStreamUInt32 key = new ViStreamUInt32();
        // If the key is not found no reward window is shown, but the pending row is still cleared
        // and the window still refreshed.
        if (Player.LocalPlayer.Property.HalfRewardPropertyList.TryGetKey(mReceiveData, ref key))
        {
            HalfRewardStruct item = ViSealedDB<HalfRewardStruct>.GetData(key.Value);
            if (item == null)
            {
                return;
            }

            UIWaitingResponseWnd.CloseResponseWnd();

            // Opens the reward window and fills it with the single item from GetRewardItems.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);

            RewardItems reward_items = GetRewardItems(item);

            List<RewardItems> items = new List<RewardItems>() { reward_items };
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(items, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
        }
        
        mReceiveData = null;
        // Asks the seven-days window to reload after the pending row is cleared.
        AllWndInstance.Instance.SevenDaysActivityWnd.RefreshData();
    }

}
