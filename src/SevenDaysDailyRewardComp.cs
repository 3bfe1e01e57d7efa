/*
 * Lists the daily-reward rows for one day and one order of the selected tab. Refresh filters the
 * DailyRewardStruct table by mTabProperty's day index and by the leading number of each row's
 * TabType, then passes the list to PanelOptimise, which calls OnRefreshCallBack for each row
 * control it fills. Each row gets an icon, a reward grid laid out in one of two styles chosen by
 * the reward's SelectInThree flag, and a claim button with the row bound to it. Array change
 * events for rows of the same day and order either rebuild the whole list or, for Modify, redraw
 * only the matching row control. mTabProperty must be set before Show or Refresh draws anything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每日返利奖励界面组件
/// </summary>
public class SevenDaysDailyRewardComp : MonoBehaviour
{
    /// <summary>
    /// 容器面板优化组件
    /// </summary>
    public UIDragPanelOptimise PanelOptimise;

    /// <summary>
    /// 当前选中的活动类型
    /// </summary>
    [HideInInspector]
    public SevenDaysRightComp.TabProperty mTabProperty;

    /// <summary>
    /// 临时存储领取请求的返利数据
    /// </summary>
    ReceiveDataDailyRewardProperty mReceiveData;

    /// <summary>
    /// 当前返利列表的存储
    /// </summary>
    [HideInInspector]
    public List<DailyRewardStruct> mItemList = new List<DailyRewardStruct>();

    /// <summary>
    /// 动态数组节点改变处理
    /// </summary>
    ViAsynCallback<ViStreamUInt32, ReceiveDataDailyRewardProperty> _changeCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataDailyRewardProperty>();

    /// <summary>
    /// 请求返回后的处理
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _getCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// 查询界面是否是可见状态
    /// </summary>
    /// <returns>当前界面的可见性</returns>
    public bool IsVisible()
    {
        // activeSelf reads only this object's own flag, so this stays true while a parent is
        // inactive.
        return this.gameObject.activeSelf;
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(this.gameObject, true);

        // Refresh runs after activation, then the change callback is ended, the same step Hide and
        // Clear take.
        Refresh();

        _changeCallback.End();
    }

    /// <summary>
    /// 节点改变后的处理
    /// </summary>
    /// <param name="eventID">事件类型</param>
    /// <param name="key">索引</param>
    /// <param name="node">数据节点</param>
    void OnChangeCallback(uint eventID, ViStreamUInt32 key, ReceiveDataDailyRewardProperty node)
    {
        // On a Unity object, this == null is true once the component is destroyed, so a late event
        // on a destroyed panel, a null node or an unset tab returns early.
        if (this == null || node == null || mTabProperty == null)
        {
            return;
        }

        // The array key is a DailyRewardStruct table ID; a key missing from the table is ignored.
        DailyRewardStruct dailyItem = ViSealedDB<DailyRewardStruct>.GetData((int)key);
        if (dailyItem == null)
        {
            return;
        }

        /// 判断是否是此子页面相关的数值改变
        if (dailyItem.DayIndex != mTabProperty.mDayIndex)
        {
            return;
        }
        // TabType starts with an integer order before the first ':'; for example "3:x" gives order
        // 3, and only rows whose order equals mTabProperty.mOrder go on.
        string[] order = dailyItem.TabType.Split(':');
        int dorder = Convert.ToInt32(order[0]);
        if (dorder != mTabProperty.mOrder)
        {
            return;
        }

        // Structural changes (insert, remove, add, sort, clear) fall through to a full list
        // rebuild; Modify redraws only the one control that shows this row.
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

                UIWaitingResponseWnd.CloseResponseWnd();
                Refresh();
                break;

            /// 同步
            case ViDataArrayOperator.Modify:
                {
                    UIWaitingResponseWnd.CloseResponseWnd();
                    // Position of the row in the panel's data list; -1 means the row is not
                    // currently listed, so nothing is redrawn.
                    int index = PanelOptimise.DataList.IndexOf(dailyItem);
                    if (index != -1)
                    {
                        /// 计算映射到控件中的索引值
                        int count = PanelOptimise.Gc.controlList.Count;
                        // Row controls are reused, so their position in controlList is not the
                        // data index; the data index is read from the second '_' field of the
                        // control's name, for example "item_4" maps to data index 4.
                        for (int i = 0; i < count; ++i)
                        {
                            GameObject itemGo = PanelOptimise.Gc.controlList[i];
                            if (itemGo != null)
                            {
                                string[] conName = itemGo.name.Split('_');
                                int conIndex = Convert.ToInt32(conName[1]);
                                if (conIndex == index)
                                {
                                    SevenDaysRightTemplateView itemView = itemGo.GetComponent<SevenDaysRightTemplateView>();
                                    if (itemView != null)
                                    {
                                        RefreshViewForDynamicData(itemView, dailyItem);
                                    }
                                    // Stops at the first control whose name matches, even if it
                                    // has no view component.
                                    break;
                                }
                            }
                        }
                    }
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
    /// 清除界面缓存数据
    /// </summary>
    public void Clear()
    {
        mTabProperty = null;
        // After Clear, Refresh returns early until a new mTabProperty is set.
        mItemList.Clear();
        _changeCallback.End();
        mReceiveData = null;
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

        // The tab lists the day's rows of its order, as the seven-target tab does.
        mItemList.Clear();
        // Scans every table row; for example with mDayIndex 2 and mOrder 1, a row with DayIndex 2
        // and TabType "1:..." is kept, while "2:..." or an empty TabType is skipped.
        foreach (DailyRewardStruct item in ViSealedDB<DailyRewardStruct>.Datas)
        {
            if (item.DayIndex == mTabProperty.mDayIndex && !string.IsNullOrEmpty(item.TabType) && Convert.ToInt32(item.TabType.Split(':')[0]) == mTabProperty.mOrder)
            {
                mItemList.Add(item);
            }
        }
        PanelOptimise.Begin<DailyRewardStruct>(mItemList, OnRefreshCallBack, 2);
    }

    /// <summary>
    /// 小列表刷新回调
    /// </summary>
    /// <param name="dragPanel">优化的面板</param>
    /// <param name="index">传过来的索引</param>
    /// <param name="go">实际对应的对象</param>
    /// <param name="dataElement">数据对象</param>
    void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // dataElement is an element of mItemList handed back by PanelOptimise.
        DailyRewardStruct item = (DailyRewardStruct)dataElement;
        SevenDaysRightTemplateView view = go.GetComponent<SevenDaysRightTemplateView>();

        view.IconTexture.textureName = SysInfosVars.GetPNGFileName(item.SubIcon);

        view.LblRewardPre.text = ActivityHelper.GetStrFromUITextStruct(423);
        // Children are removed at once before createItemList adds new ones, so a reused row
        // control does not keep items from the row it showed before.
        ActivityHelper.RemoveChildrenImmediate(view.RewardGrid.gameObject);
        List<GameObject> reward_obj_list = UICommonItemHeadComponent.createItemList(view.RewardGrid.transform, item.RewardID, true, false);
        RewardStruct reward_struct = ViSealedDB<RewardStruct>.GetData(item.RewardID);
        // When the reward row is missing neither layout runs, so the side labels keep whatever
        // state they had before.
        if (reward_struct != null)
        {
            if (reward_struct.SelectInThree == 1)
            {
                RewardLayoutII(reward_obj_list, view, item);
            }
            else
            {
                RewardLayoutI(reward_obj_list, view, item);
            }
        }
        // Flags the grid to lay out again after its children and cell width changed.
        view.RewardGrid.repositionNow = true;

        /// 刷新动态数据
        RefreshViewForDynamicData(view, item);
    }

    /// <summary>
    /// 返利关卡样式（显示各个id和数量）
    /// </summary>
    /// <param name="reward_obj_list">返利物品list</param>
    /// <param name="view">试图显示文本</param>
    /// <param name="item">返利表数据</param>
    void RewardLayoutI(List<GameObject> reward_obj_list, SevenDaysRightTemplateView view, DailyRewardStruct item)
    {
        // Only as many items as there are side labels get labels; for example 5 items and 3 labels
        // show counts for the first 3.
        int count = reward_obj_list.Count;
        count = Math.Min(count, view.LblRewardValues.Length);
        for (int i = 0; i < count; ++i)
        {
            GameObject go = reward_obj_list[i];
            go.transform.localScale = new Vector3(0.45f, 0.45f, 1.00f);
            UICommonItemHeadComponent comp = go.GetComponent<UICommonItemHeadComponent>();
            go.SetActive(true);
            if (comp != null)
            {
                UILabel lbl = view.LblRewardValues[i];
                lbl.gameObject.SetActive(true);
                // The count comes from XLUtils by reward ID and position i and is shown as "x"
                // plus the number in the side label, while the item's own count label is hidden.
                lbl.text = "x" + XLUtils.GetItemCountByIndex(item.RewardID, i).ToString();
                comp.m_ItemCountLabel.gameObject.SetActive(false);
            }
        }

        // Hides the labels left over; for example 2 items and 4 labels hide labels 2 and 3.
        for (int i = view.LblRewardValues.Length, j = count; j < i; ++j)
        {
            view.LblRewardValues[j].gameObject.SetActive(false);
        }

        // Wider cells than the 57 used by the choice layout, leaving room for the count labels.
        view.RewardGrid.cellWidth = 125.0f;
    }

    /// <summary>
    /// 返利关卡样式（显示选择样式物品id，不显示数量）
    /// </summary>
    /// <param name="reward_obj_list">返利物品list</param>
    /// <param name="view">试图显示文本</param>
    /// <param name="item">返利表数据</param>
    void RewardLayoutII(List<GameObject> reward_obj_list, SevenDaysRightTemplateView view, DailyRewardStruct item)
    {
        // The choice layout shows no counts, so every side label is hidden.
        for (int i = view.LblRewardValues.Length, j = 0; j < i; ++j)
        {
            view.LblRewardValues[j].gameObject.SetActive(false);
        }

        for (int i = 0, j = reward_obj_list.Count; i < j; ++i)
        {
            GameObject go = reward_obj_list[i];
            go.transform.localScale = new Vector3(0.45f, 0.45f, 1.00f);
            UICommonItemHeadComponent comp = go.GetComponent<UICommonItemHeadComponent>();
            go.SetActive(true);
            if (comp != null)
            {
                comp.m_ItemCountLabel.gameObject.SetActive(false);
            }
        }

        view.RewardGrid.cellWidth = 57.0f;
    }

    /// <summary>
    /// 根据动态数据刷新界面
    /// </summary>
    /// <param name="view">组件试图</param>
    /// <param name="item">数据项</param>
    void RefreshViewForDynamicData(SevenDaysRightTemplateView view, DailyRewardStruct item)
    {
        // The click handler is set again on each redraw and the row is bound to the button, so
        // OnBtnGetClickII can read the row back from the clicked object.
        UIEventListener.Get(view.BtnGet).onClick = OnBtnGetClickII;
        ActivityHelper.SetBindData(view.BtnGet, item);
    }

    /// <summary>
    /// 获取返利奖励按钮的处理
    /// </summary>
    /// <param name="go">按钮对象</param>
    void OnBtnGetClickII(GameObject go)
    {
        // Reads back the row bound by RefreshViewForDynamicData.
        DailyRewardStruct item = (DailyRewardStruct)ActivityHelper.GetBindData(go);
        if (item != null)
        {
            /// 是vip返利
            if (item.NeedVipExp <= 0)
            {
                // Only rows with NeedVipExp at or below zero whose reward has SelectInThree equal
                // to 1 open the selection window.
                RewardStruct reward_struct = ViSealedDB<RewardStruct>.GetData(item.RewardID);
                if (reward_struct != null && reward_struct.SelectInThree == 1)
                {
                    /// 需要选择
                    AllWndInstance.Instance.SelectionBuyWnd.mRewardStruct = reward_struct;
                    // The reward and callback are set on the selection window before it is popped
                    // as a child of the seven-days window.
                    AllWndInstance.Instance.SelectionBuyWnd.mCallback = OnSelectionBuyCallback;
                    AllWndInstance.Instance.SevenDaysActivityWnd.PopChild(WndModuleDefine.WNDMODULE.WND_SELECTION_BUY_WND);
                }
            }
        }
    }

    /// <summary>
    /// 获取返利奖励按钮的处理
    /// </summary>
    /// <param name="go">按钮对象</param>
    void OnBtnGetClick(GameObject go)
    {
    }

    /// <summary>
    /// 选择后领取返利回调
    /// </summary>
    /// <param name="index">返回选择的类型</param>
    void OnSelectionBuyCallback(int index)
    {
    }

    /// <summary>
    /// 获取返利奖励
    /// </summary>
    /// <param name="receive_data">领取返利数据</param>
    /// <param name="id">返利物品字典表ID</param>
    /// <param name="select_index">选择第几个</param>
    void GetDailyReward(ReceiveDataDailyRewardProperty receive_data, int id, int select_index = 0)
    {
        XLUtils.ShowUIWaitingResponseWnd(10.0f);

        // _getCallBack is ended before being attached to the receive state's callback list for
        // this request.
        _getCallBack.End();
        receive_data.ReceiveState.CallbackList.Attach(_getCallBack, OnGetCallBack);
        // id and select_index are narrowed to uint and byte for the request; in C#'s default
        // unchecked context a select_index above 255 keeps only its low 8 bits.
        PlayerCellInvoker.PlayerRequestReceiveDailyReward(Player.LocalPlayer, (uint)id, (byte)select_index);
    }

    /// <summary>
    /// 返利奖励请求反馈
    /// </summary>
    /// <param name="eventID">事件类型</param>
    /// <param name="node">返回数据子节点</param>
    /// <param name="oldObject">旧对象</param>
    void OnGetCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The callback is ended first, ahead of the early returns, so those returns do not skip
        // it.
        _getCallBack.End();
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        if (mReceiveData == null)
        {
            return;
        }

        // Asks the seven-days window to reload its data, then clears the pending receive data.
        AllWndInstance.Instance.SevenDaysActivityWnd.RefreshData();
        mReceiveData = null;
    }
}
