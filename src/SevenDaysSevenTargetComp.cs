/*
 * Fills one tab of the seven-day targets panel. Refresh gathers the table rows whose day and tab
 * order match mTabProperty, passes them to the drag panel, and scrolls to the first row that can
 * be claimed. The panel calls OnRefreshCallBack for each cell, which lays out the reward icons and
 * then calls RefreshViewForDynamicData. That method merges the server progress held on the local
 * player to set the progress text and the claim, go-to or received state. A claim click attaches
 * _getCallBack to the target's IsTargetReceived change before sending the request; the callback
 * shows the rewards and refreshes the activity window. mTabProperty must be set before Show or
 * Refresh builds anything.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家七日目标
/// </summary>
public class SevenDaysSevenTargetComp : MonoBehaviour
{
    // 活动面板
    public UIDragPanelOptimise PanelOptimise;

    // 该页签的属性数据
    [HideInInspector]
    public SevenDaysRightComp.TabProperty mTabProperty;
    // 临时操作数据
    private ReceiveDataSevenTargetProperty mReceiveData;
    // 本地第几天配置数据
    [HideInInspector]
    public List<SevenTargetStruct> mDayTargetItemList = new List<SevenTargetStruct>();
    // 领取事件
    private ViAsynCallback<ViReceiveDataNode, object> _getCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// 是否可见
    /// </summary>
    /// <returns></returns>
    public bool IsVisible()
    {
        return gameObject.activeSelf;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
        Refresh();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void Clear()
    {
        mDayTargetItemList.Clear();
        mTabProperty = null;
        mReceiveData = null;
        // Ending the callback detaches any pending claim listener, so a later server reply no
        // longer reaches OnGetCallBack.
        _getCallBack.End();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        // Nothing is built until a tab property has been assigned.
        if (mTabProperty == null)
        {
            return;
        }

        mDayTargetItemList.Clear();

        // 第几天的目标数据
        List<SevenTargetStruct> allDataList = ViSealedDB<SevenTargetStruct>.Datas;
        int mCount = allDataList.Count;
        int scrollIndex = -1;
        // The scan starts at index 1, so table entry 0 is not considered. A row belongs to this
        // tab when its DayIndex equals the tab's day and the number before the first colon in
        // TabType equals the tab's order. For example, TabType "2:..." matches mOrder 2.
        for (int i = 1; i < mCount; i++)
        {
            SevenTargetStruct item = allDataList[i];
            if (item.DayIndex == mTabProperty.mDayIndex)
            {
                string[] arr = item.TabType.Split(':');
                if (Convert.ToInt32(arr[0]) == mTabProperty.mOrder)
                {
                    mDayTargetItemList.Add(item);
                    // scrollIndex keeps the first row that is completed but not yet received;
                    // later claimable rows do not move it.
                    if (scrollIndex == -1 && CheckRewardByID(item.ID))
                    {
                        scrollIndex = mDayTargetItemList.IndexOf(item);
                    }
                }
            }
        }

        // The string key is built from day and order; day 3 with order 2 gives "3_2".
        PanelOptimise.Begin<SevenTargetStruct>(mDayTargetItemList, OnRefreshCallBack, 2, mTabProperty.mDayIndex.ToString() + "_" + mTabProperty.mOrder.ToString(), 0, null, null, null, true);
        PanelOptimise.Reset();
        // With no claimable row, scrollIndex is -1 and clamps to 0, the top. An empty list also
        // gives 0. For example, five rows with the third claimable scroll to index 2.
        scrollIndex = Mathf.Clamp(scrollIndex, 0, mDayTargetItemList.Count - 1);
        PanelOptimise.ForceScroll(scrollIndex);
    }

    // 刷新回调
    private void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        SevenTargetStruct item = (SevenTargetStruct)dataElement;
        SevenDaysRightTemplateView view = go.GetComponent<SevenDaysRightTemplateView>();
        view.IconTexture.textureName = SysInfosVars.GetPNGFileName(item.SubIcon);
        view.LblRewardPre.text = ActivityHelper.GetStrFromUITextStruct(423);
        ActivityHelper.RemoveChildrenImmediate(view.RewardGrid.gameObject);
        List<GameObject> itemList = UICommonItemHeadComponent.createItemList(view.RewardGrid.transform, item.RewardItems, true, false);
        view.RewardGrid.repositionNow = true;
        int tlen = itemList.Count;
        // Only as many rewards get a value label as the view has labels. Icons beyond that count
        // are not scaled or activated by this loop, and the loop after it hides the labels beyond
        // tlen.
        tlen = Math.Min(tlen, view.LblRewardValues.Length);
        for (int i = 0; i < tlen; i++)
        {
            GameObject o = itemList[i];
            o.transform.localScale = new Vector3(0.45f, 0.45f, 1.0f);
            UICommonItemHeadComponent comp = o.GetComponent<UICommonItemHeadComponent>();
            o.SetActive(true);
            if (comp != null)
            {
                UILabel lbl = view.LblRewardValues[i];
                lbl.gameObject.SetActive(true);
                // The count is shown on the view's own label beside the icon, so the icon's
                // built-in count label is hidden and the number does not appear twice.
                lbl.text = "x" + XLUtils.GetItemCountByIndex(item.RewardItems, i);
                comp.m_ItemCountLabel.gameObject.SetActive(false);
            }
            else
            {
                view.LblRewardValues[i].gameObject.SetActive(false);
            }
        }
        int llen = view.LblRewardValues.Length;
        for (int i = tlen; i < llen; i++)
        {
            view.LblRewardValues[i].gameObject.SetActive(false);
        }

        // 刷新动态数据
        RefreshViewForDynamicData(view, item);
    }

    // 刷新动态数据
    private void RefreshViewForDynamicData(SevenDaysRightTemplateView view, SevenTargetStruct item)
    {
        // Server progress for this target is found by ID in the local player's list. With no
        // entry, progress counts as 0 out of the table's ComplateData.
        ReceiveDataSevenTargetProperty receiveData = null;

        // 服务器返回
        foreach (var pair in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
        {
            if (pair.Value.Property.TargetID.Value == item.ID)
            {
                receiveData = pair.Value.Property;
                break;
            }
        }

        int min = (receiveData != null) ? receiveData.ArchiveCount : 0;
        int max = (receiveData != null) ? receiveData.TotalCount : item.ComplateData;

        // 类型特殊
        if (item.TargetType.Value != 27)
        {
            min = Math.Min(min, max);
        }
        else
        {
            min = Math.Max(min, max);
        }

        // 进度条
        view.LblProgress.text = min.ToString() + "/" + max.ToString();
        // 事件绑定
        UIEventListener.Get(view.BtnGet.gameObject).onClick = null;
        view.BtnGet.gameObject.SetActive(false);
        view.BtnUnused.gameObject.SetActive(false);
        view.ReceiveState.SetActive(false);

        if (receiveData != null)
        {
            // Completed and received shows only the received marker. Completed but not received
            // shows the claim button, bound to the server record. A target that is not completed,
            // or that has no server record, goes to SetViewBtnGetInfo.
            if (receiveData.IsTargetCompleted == 1)
            {
                if (receiveData.IsTargetReceived == 1)
                {
                    view.ReceiveState.SetActive(true);
                }
                else
                {
                    view.LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(424);
                    view.LblBtnGet.gradientTop = new Color(0.35f, 12.0f / 255, 7.0f / 255, 1.0f);
                    view.LblBtnGet.gradientBottom = new Color(1.0f * 133f / 255, 20.0f / 255, 8.0f / 255, 1.0f);
                    view.LblBtnGet.effectColor = new Color(1.0f * 249f / 255, 214.0f / 255, 85.0f / 255, 1.0f);
                    view.LblBtnGet.effectDistance = new Vector2(0, 1);
                    UIEventListener.Get(view.BtnGet.gameObject).onClick = OnBtnGetClick;
                    ActivityHelper.SetBindData(view.BtnGet.gameObject, receiveData);
                    view.BtnGet.gameObject.SetActive(true);
                    view.LblBtnGet.transform.parent.Find("Bg").GetComponent<UISprite>().spriteName = "HuangSeAnNiu146";
                }
            }
            else
            {
                view.LblBtnGet.transform.parent.Find("Bg").GetComponent<UISprite>().spriteName = "LanSeAnNiu146";
                SetViewBtnGetInfo(view, item);
            }
        }
        else
        {
            SetViewBtnGetInfo(view, item);
        }
        // 活动描述
        if (string.IsNullOrEmpty(item.Note))
        {
            view.LblProgressDesc.text = string.Empty;
        }
        else
        {
            // A Note containing a brace is used as a format string with the total; "Kill {0}" with
            // max 10 gives "Kill 10". A Note without a brace is shown as is.
            if (item.Note.IndexOf("{") == -1)
            {
                view.LblProgressDesc.text = item.Note;
            }
            else
            {
                view.LblProgressDesc.text = string.Format(item.Note, max);
            }
        }
    }

    /// <summary>
    /// Chooses by DirectType. With 0 it shows BtnUnused and no click handler. Any other value shows
    /// BtnGet wired to OnGoToWndClick, with the table row bound to it.
    /// </summary>
    private void SetViewBtnGetInfo(SevenDaysRightTemplateView view, SevenTargetStruct item)
    {
        view.ReceiveState.SetActive(false);
        view.BtnGet.gameObject.SetActive(false);
        view.BtnUnused.SetActive(false);

        if (item.DirectType.Value == 0)
        {
            // 领取文本
            view.LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(424);
            view.LblBtnGet.gradientTop = new Color(0.35f, 12.0f / 255, 7.0f / 255, 1.0f);
            view.LblBtnGet.gradientBottom = new Color(1.0f * 133f / 255, 20.0f / 255, 8.0f / 255, 1.0f);
            view.LblBtnGet.effectColor = new Color(1.0f * 249f / 255, 214.0f / 255, 85.0f / 255, 1.0f);
            view.LblBtnGet.effectDistance = new Vector2(0, 1);
            UIEventListener.Get(view.BtnGet.gameObject).onClick = null;
            view.BtnUnused.SetActive(true);
        }
        else
        {
            // 前往文本
            view.LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(431);
            view.LblBtnGet.gradientTop = new Color(1, 1, 1, 1);
            view.LblBtnGet.gradientBottom = new Color(0.9f, 0.8f, 0.5f, 1.0f);
            view.LblBtnGet.effectColor = new Color(0, 0, 0, 1);
            view.LblBtnGet.effectDistance = new Vector2(0, 2);
            UIEventListener.Get(view.BtnGet.gameObject).onClick = OnGoToWndClick;
            ActivityHelper.SetBindData(view.BtnGet.gameObject, item);
            view.BtnGet.gameObject.SetActive(true);
            view.LblBtnGet.transform.parent.Find("Bg").GetComponent<UISprite>().spriteName = "LanSeAnNiu146";
        }
    }

    /// <summary>
    /// 点击前往任务目标
    /// </summary>
    /// <param name="go"></param>
    private void OnGoToWndClick(GameObject go)
    {
        SevenTargetStruct item = (SevenTargetStruct)ActivityHelper.GetBindData(go);
        if (item != null)
        {
            // DirectType is passed on as the jump target, together with the seven-day activity
            // window.
            AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(item.DirectType.Value, AllWndInstance.Instance.SevenDaysActivityWnd, false);
        }
    }

    /// <summary>
    /// 点击领取按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnGetClick(GameObject go)
    {
        // mReceiveData is kept so OnGetCallBack can find which target was claimed. The previous
        // listener is ended before attaching, so only one claim waits at a time. The listener is
        // attached before the request is sent, so a change arriving with the reply reaches it.
        ReceiveDataSevenTargetProperty item = (ReceiveDataSevenTargetProperty)ActivityHelper.GetBindData(go);
        mReceiveData = item;
        if (item != null)
        {
            XLUtils.ShowUIWaitingResponseWnd();
            _getCallBack.End();
            item.IsTargetReceived.CallbackList.Attach(_getCallBack, OnGetCallBack);
            PlayerCellInvoker.PlayerRequestTargetReward(Player.LocalPlayer, item.TargetID.Value);
        }
    }

    // 领取回调
    private void OnGetCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Detaching first makes this handler run once per claim.
        _getCallBack.End();

        // Returns early when the panel is hidden or no claim is pending.
        if (!gameObject.activeSelf)
        {
            return;
        }

        if (mReceiveData == null)
        {
            return;
        }
        SevenTargetStruct targetItem = ActivityHelper.GetSevenTargetStructByID((int)mReceiveData.TargetID.Value);
        if (targetItem == null)
        {
            return;
        }
        UIWaitingResponseWnd.CloseResponseWnd();

        // 关于副本通知获奖
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        // Shows the target's rewards with its Note formatted with ComplateData, then refreshes the
        // whole seven-day window so the new received state is drawn.
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(targetItem.RewardItems,
            string.Format(targetItem.Note, targetItem.ComplateData), UIRewardShowViewComponent.TipType.GotReward);
        mReceiveData = null;

        AllWndInstance.Instance.SevenDaysActivityWnd.RefreshData();
    }

    /// <summary>
    /// 判断目标是否已经获得奖励
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private bool CheckRewardByID(int id)
    {
        // True only when a server record exists for the ID, is completed and is not yet received.
        // An unknown ID gives false.
        foreach (var pair in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
        {
            if (pair.Value.Property.TargetID.Value == id)
            {
                return (pair.Value.Property.IsTargetCompleted == 1 && pair.Value.Property.IsTargetReceived == 0);
            }
        }
        return false;
    }

    /// <summary>
    /// 刷新单个动态数据对应的视图
    /// </summary>
    /// <param name="target_item"></param>
    public void RefreshSpecifyViewByData(SevenTargetStruct target_item)
    {
        // Redraws only the on-screen cell that shows target_item and leaves the other cells
        // untouched. Cells are matched by name: the part after the first underscore is read as the
        // data index, so a cell named Item_4 shows row 4. A target that is not in the panel's data
        // list is ignored.
        if (PanelOptimise != null)
        {
            int index = PanelOptimise.DataList.IndexOf(target_item);
            if (index != -1)
            {
                // 刷新对应的视图显示
                string[] str_arr = target_item.TabType.Split(':');                
                int len = PanelOptimise.Gc.controlList.Count;
                for (int i = 0; i < len; i++)
                {
                    GameObject ui_go = PanelOptimise.Gc.controlList[i];
                    string[] ui_go_arr = ui_go.name.Split('_');
                    if (Convert.ToInt32(ui_go_arr[1]) == index)
                    {
                        SevenDaysRightTemplateView view = ui_go.GetComponent<SevenDaysRightTemplateView>();
                        if (view != null)
                        {
                            RefreshViewForDynamicData(view, target_item);
                        }
                        break;
                    }
                }
            }
        }
    }
}
