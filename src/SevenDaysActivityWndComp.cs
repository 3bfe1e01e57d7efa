/*
 * Drives the left-hand day tab list and the countdown of the seven-day activity. Refresh takes the
 * SevenDayShowStruct table without its first row and feeds it to a recycling drag panel. The panel
 * calls OnRefreshCallBack for each visible tab, which sets the name, description, icon, lock and
 * red dot. Selection lives in mSelectedIndex. SwitchTab moves one shared highlight object onto the
 * chosen tab and tells the right-hand panel to show that day. Visible tab objects are matched to
 * data indices by the number after the first underscore in their GameObject names. A coroutine
 * rewrites the remaining-time label once a second until the activity time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SevenDaysActivityWndComp : BaseSubPanelComp
{
    /// <summary>
    /// Assigned by SevenDaysActivityWnd before the first Refresh; every method here reads through
    /// it.
    /// </summary>
    [HideInInspector]
    public SevenDaysActivityWndView mView;

    /// <summary>
    /// Index into the panel's DataList. It is used both to mark the highlighted tab and to decide
    /// whether a click changes the selection.
    /// </summary>
    protected int mSelectedIndex;
    /// <summary>
    /// Passed to the drag panel as the tab count and, as the string "6", as a key.
    /// </summary>
    protected int mMaxTabNum = 6;

    /// <summary>
    /// Loops once a second. A remaining time of 0 uses text 429. Under 60 seconds, the prefix 430
    /// is followed by the seconds formatted with 427. Longer times add days, then hours, each only
    /// when non-zero, and then always minutes; seconds are dropped. Example: 90061 s is 1 day, 1
    /// hour and 1 minute.
    /// </summary>
    private IEnumerator RefreshTimeEnumerator()
    {
        while (true)
        {
            long remain_time = ActivityManager.Instance.GetRemainTimeForSevenDaysActivity();
            string str_content = string.Empty;
            if (remain_time == 0)
            {
                str_content = ActivityHelper.GetStrFromUITextStruct(429);
            }
            else if(remain_time < 60)
            {
                str_content = ActivityHelper.GetStrFromUITextStruct(430) + string.Format(ActivityHelper.GetStrFromUITextStruct(427), remain_time);
            }
            else
            {
                // The cast to int limits the countdown to about 24855 days, which is the range of
                // int seconds.
                System.TimeSpan time_span = new System.TimeSpan(0, 0, (int)remain_time);
                str_content = ActivityHelper.GetStrFromUITextStruct(430);
                uint temp_value = 0;
                temp_value = (uint)time_span.Days;
                if (temp_value != 0)
                {
                    str_content += string.Format(ActivityHelper.GetStrFromUITextStruct(428), temp_value);
                }
                temp_value = (uint)time_span.Hours;
                if (temp_value != 0)
                {
                    str_content += string.Format(ActivityHelper.GetStrFromUITextStruct(425), temp_value);
                }
                temp_value = (uint)time_span.Minutes;
                str_content += string.Format(ActivityHelper.GetStrFromUITextStruct(426), temp_value);
            }

            if (mView != null && mView.LblRemainTime != null)
            {
                mView.LblRemainTime.text = str_content;
            }

            // When the time is zero or negative, the loop waits one more frame and then ends, so
            // the label keeps its last text.
            if (remain_time <= 0)
            {
                SetOverdue();
                yield return null;
                break;
            }

            // 每秒刷新一次
            yield return new WaitForSeconds(1f);
        }
    }

    private void SetOverdue()
    {
        
    }

    /// <summary>
    /// Copies the table into a new list so that removing the first row does not change the shared
    /// table data. The first row is never shown as a tab.
    /// </summary>
    private List<SevenDayShowStruct> GetSevenDayShowStructItem ()
    {
        List<SevenDayShowStruct> daily_item_list = ViSealedDB<SevenDayShowStruct>.Datas;
        List<SevenDayShowStruct> temp_item_list = new List<SevenDayShowStruct>();
        temp_item_list.AddRange(daily_item_list);
        if (temp_item_list.Count > 0)
        {
            temp_item_list.RemoveAt(0);
        }

        return temp_item_list;
    }

    /// <summary>
    /// With set_init_index, the first tab is selected. Otherwise the previous tab is kept unless it
    /// no longer fits the list. SwitchTab is forced so the right-hand panel redraws even when the
    /// index is unchanged. Each call starts another countdown coroutine.
    /// </summary>
    public void Refresh(bool set_init_index = true)
    {
        List<SevenDayShowStruct> temp_item_list = GetSevenDayShowStructItem();
        int count = temp_item_list.Count;

        if (set_init_index)
        {
            mSelectedIndex = 0;
        }
        else if (mSelectedIndex < 0 || mSelectedIndex >= count)
        {
            mSelectedIndex = 0;
        }
        mView.PanelOptimise.Begin<SevenDayShowStruct>(temp_item_list, OnRefreshCallBack, mMaxTabNum, mMaxTabNum.ToString());
        mView.PanelOptimise.Reset();
        StartCoroutine(RefreshTimeEnumerator());

        if (count > 0)
        {
            SwitchTab(temp_item_list[mSelectedIndex], true, set_init_index);
        }
    }

    /// <summary>
    /// Called by the drag panel for each tab object it fills. The bound data lets click handlers
    /// recover the day later. The lock icon shows when the day has no property data yet.
    /// </summary>
    protected void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ActivityTabTemplateView tab_template_view = go.GetComponent<ActivityTabTemplateView>();
        SevenDayShowStruct item_bind_data = (SevenDayShowStruct)dataElement;
        // Only the selected index actually moves the highlight here, so the highlight follows the
        // selected tab when recycled objects are refilled.
        SetTabBgState(tab_template_view, mSelectedIndex == index, item_bind_data);
        tab_template_view.NameLabel.text = item_bind_data.Name;
        tab_template_view.LblDesc.text = item_bind_data.DescripWorld;
        ActivityHelper.SetBindData(go, item_bind_data);

        UIEventListener.Get(tab_template_view.BoxColliderClick.gameObject).onClick = OnBoxColliderClick;

        // 检测
        RefreshXiaohongdianState(tab_template_view, item_bind_data.ID);

        tab_template_view.LockIcon.gameObject.SetActive(!CheckInProperty(item_bind_data.ID));

		tab_template_view.Icon.textureName = SysInfosVars.GetPNGFileName (item_bind_data.PictureIcon);
		tab_template_view.Icon.MakePixelPerfect ();
        
    }

    //检測某天數天的活動是否已經刷新过
    private bool CheckInProperty(int day_index)
    {
        // 先检测30目标 再检测半价优惠 最后是每日好礼
        if (CheckSevenTargetInProperty(day_index) || CheckHalfRewardInProperty(day_index) || CheckDailyRewardInProperty(day_index))
        {
            return true;
        }
        return false;
    }
    
    //检测半价优惠
    private bool CheckHalfRewardInProperty(int day_index)
    {
        int temp_day_index = 0;
        // day_index is 1-based and the array position is 0-based. After the clamp, day 3 becomes
        // position 2, and this returns true once the array holds at least 3 entries. Day 0 also
        // maps to position 0.
        day_index -= 1;    // 因为list是从0开始，day_index是从1开始。
        day_index =  System.Math.Max(day_index, 0);
        foreach (var item in Player.LocalPlayer.Property.HalfRewardPropertyList.Array)
        {
            if(temp_day_index == day_index)
            {
                return true;
            }
            ++temp_day_index;
        }
        return false;
    }
    
    //检测每日好礼
    private bool CheckDailyRewardInProperty(int day_index)
    {
        return false;
    }

    // 检测七日盛典
    private bool CheckSevenTargetInProperty(int day_index)
    {
        // Finds the table rows for this day and returns true if any of their IDs appears as a
        // TargetID in the player's seven-target array.
        List<SevenTargetStruct> temp_list = ViSealedDB<SevenTargetStruct>.Datas;
        int temp_count = temp_list.Count;
        SevenTargetStruct temp_target_item;
        for (int i = 0; i < temp_count; ++i)
        {
            temp_target_item = temp_list[i];
            if (temp_target_item != null)
            {
                if (temp_target_item.DayIndex == day_index)
                {
                    foreach (var item in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
                    {
                        if ((int)(item.Value.Property.TargetID) == temp_target_item.ID)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    // 刷新 tab 界面 小红点状态
    private void RefreshXiaohongdianState(ActivityTabTemplateView view, int day_index)
    {
        // The red dot shows if any of the three sources reports something to claim or buy for this
        // day.
        if (CheckSevenTargetXHD(day_index) || CheckHalfRewardXHD(day_index) || CheckDailyRewardXHD(day_index))
        {
            view.StateIcon.gameObject.SetActive(true);
        }
        else
        {
            view.StateIcon.gameObject.SetActive(false);
        }
    }

    // 检测半价优惠
    private bool CheckHalfRewardXHD(int day_index)
    {
        // The half-price list is looked up by the day number itself, not by the 0-based position
        // used in CheckHalfRewardInProperty. A HalfBuyState of 0 lights the dot.
        day_index = System.Math.Max(day_index, 0);
        ViStreamUInt32 temp_id = new ViStreamUInt32((uint)day_index);
        ReceiveDataHalfRewardProperty temp_value = new ReceiveDataHalfRewardProperty();

        if (Player.LocalPlayer.Property.HalfRewardPropertyList.TryGetValue(temp_id, out temp_value))
        {
            return temp_value.HalfBuyState.Value == 0;
        }
        return false;
    }
    
    // 检测每日好礼
    private bool CheckDailyRewardXHD(int day_index)
    {
        return false;
    }
    
    // 检测七日盛典
    private bool CheckSevenTargetXHD(int day_index)
    {
        List<SevenTargetStruct> temp_list = ViSealedDB<SevenTargetStruct>.Datas;
        int temp_count = temp_list.Count;
        SevenTargetStruct temp_target_item;
        for (int i = 0; i < temp_count; ++i)
        {
            temp_target_item = temp_list[i];
            if (temp_target_item != null)
            {
                if (temp_target_item.DayIndex == day_index)
                {
                    foreach (var item in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
                    {
                        // A target lights the dot only when it is completed (1) and not yet
                        // received (0).
                        if ((int)(item.Value.Property.TargetID) == temp_target_item.ID && (int)(item.Value.Property.IsTargetCompleted) == 1 && (int)(item.Value.Property.IsTargetReceived) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the right-hand panel's day target list to confirm that the changed target's day is
    /// shown. It then finds the tab object whose name suffix equals DayIndex-1 and recomputes only
    /// that tab's red dot. For example, a target on day 3 updates the tab named with "_2". Tabs
    /// that are not currently displayed are left for OnRefreshCallBack.
    /// </summary>
    public void RefreshSpecifyViewForSevenTarget(SevenTargetStruct target_item)
    {
        if (mView.PanelOptimise != null)
        {
            int temp_achievement_target_list_count = mView.RightComp.SevenTargetComp.mDayTargetItemList.Count;
            SevenTargetStruct temp_target_item;
            for (int i = 0; i < temp_achievement_target_list_count; ++i)
            {
                temp_target_item = mView.RightComp.SevenTargetComp.mDayTargetItemList[i];
                if (temp_target_item != null)
                {
                    if (temp_target_item.DayIndex == target_item.DayIndex)
                    {
                        int this_index = i;
                        int temp_view_list_count = mView.PanelOptimise.Gc.controlList.Count;
                        GameObject temp_view_obj;
                        string[] temp_name;
                        ActivityTabTemplateView temp_view_script;
                        for (int j = 0; j < temp_view_list_count; ++j)
                        {
                            temp_view_obj = mView.PanelOptimise.Gc.controlList[j];
                            temp_name = temp_view_obj.name.Split('_');
                            if(System.Convert.ToInt32(temp_name[1]) == (temp_target_item.DayIndex - 1))
                            {
                                temp_view_script = temp_view_obj.GetComponent<ActivityTabTemplateView>();
                                if (temp_view_script != null)
                                {
                                    bool state = CheckSevenTargetXHD(target_item.DayIndex) || CheckHalfRewardXHD(target_item.DayIndex) || CheckDailyRewardXHD(target_item.DayIndex);
                                    temp_view_script.StateIcon.gameObject.SetActive(state);
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }        
        }
    }

    /// <summary>
    /// Does the same single-tab red-dot update as RefreshSpecifyViewForSevenTarget, but confirms
    /// the day through the daily-reward panel's item list.
    /// </summary>
    public void RefreshSpecifyViewForDailyReward(DailyRewardStruct target_item)
    {
        if (mView.PanelOptimise != null)
        {
            int temp_achievement_target_list_count = mView.RightComp.DailyRewardComp.mItemList.Count;
            DailyRewardStruct temp_target_item;
            for (int i = 0; i < temp_achievement_target_list_count; ++i)
            {
                temp_target_item = mView.RightComp.DailyRewardComp.mItemList[i];
                if (temp_target_item != null)
                {
                    if (temp_target_item.DayIndex == target_item.DayIndex)
                    {
                        int this_index = i;
                        int temp_view_list_count = mView.PanelOptimise.Gc.controlList.Count;
                        GameObject temp_view_obj;
                        string[] temp_name;
                        ActivityTabTemplateView temp_view_script;
                        for (int j = 0; j < temp_view_list_count; ++j)
                        {
                            temp_view_obj = mView.PanelOptimise.Gc.controlList[j];
                            temp_name = temp_view_obj.name.Split('_');
                            if(System.Convert.ToInt32(temp_name[1]) == (temp_target_item.DayIndex - 1))
                            {
                                temp_view_script = temp_view_obj.GetComponent<ActivityTabTemplateView>();
                                if (temp_view_script != null)
                                {
                                    bool state = CheckSevenTargetXHD(target_item.DayIndex) || CheckHalfRewardXHD(target_item.DayIndex) || CheckDailyRewardXHD(target_item.DayIndex);
                                    temp_view_script.StateIcon.gameObject.SetActive(state);
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }        
        }
    }

    /// <summary>
    /// One shared TemplateSelected object acts as the highlight. Parenting it under a tab moves it
    /// away from the previous tab, so passing false has nothing left to undo.
    /// </summary>
    protected void SetTabBgState(ActivityTabTemplateView view, bool value, SevenDayShowStruct item)
    {
        if (value)
        {
            mView.TemplateSelected.transform.parent = view.transform;
            mView.TemplateSelected.transform.localPosition = Vector3.zero;
            mView.TemplateSelected.transform.localScale = Vector3.one;
            mView.TemplateSelected.SetActive(true);
        }
    }

    /// <summary>
    /// Days without any property data only show a notice (text 1366) and keep the current tab.
    /// force_switch is false, so clicking the tab that is already selected does nothing.
    /// </summary>
    protected void OnBoxColliderClick(GameObject go)
	{
        ActivityHelper.PlayUIClickSound();

		SevenDayShowStruct item_bind_data = ActivityHelper.GetBindData(go) as SevenDayShowStruct;
        if (item_bind_data == null)
        {
            return;
        }

        if (!CheckInProperty(item_bind_data.ID))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ActivityHelper.GetStrFromUITextStruct(1366));
            return;
        }

		SwitchTab(item_bind_data, false);
    }

    /// <summary>
    /// The index comes from the panel's DataList, so the item must be an element of that list;
    /// otherwise nothing happens. The new tab is highlighted and the right-hand panel redrawn
    /// first. Only after that is the old index deselected and replaced.
    /// </summary>
    private void SwitchTab(SevenDayShowStruct item, bool force_switch = false, bool isInitSelect = true, GameObject go = null)
    {
        if (item != null)
        {
            int index = mView.PanelOptimise.DataList.IndexOf(item);
            if (index != -1)
            {
                // 选中项改变时或者强制刷新才获取数据
                if (index != mSelectedIndex || force_switch)
                {
                    //改变Tab头的选中状态
                    SetTabBgStateByIndex(index, true, item);
                    // 刷新右侧界面
                    RefreshRightTab(item, isInitSelect);
                }
                if (index != mSelectedIndex)
                {
                    //取消旧的Tab头选中状态
                    if (mSelectedIndex >= 0 && mSelectedIndex < mView.PanelOptimise.DataList.Count)
                    {
                        SetTabBgStateByIndex(mSelectedIndex, false, mView.PanelOptimise.DataList[mSelectedIndex] as SevenDayShowStruct);
                    }

                    mSelectedIndex = index;
                }
            }
        }
    }

    /// <summary>
    /// Tab objects are recycled, so the match uses the name suffix rather than list position. For
    /// example, an object named "X_4" stands for data index 4. Names without an underscore are
    /// skipped.
    /// </summary>
    protected void SetTabBgStateByIndex(int index, bool value, SevenDayShowStruct item)
    {
        int temp_view_list_count = mView.PanelOptimise.Gc.controlList.Count;
        GameObject temp_view_obj;
        string[] temp_name;
        int temp_item_flag;
        for (int i = 0; i < temp_view_list_count; ++i)
        {
            temp_view_obj = mView.PanelOptimise.Gc.controlList[i];
            if (temp_view_obj != null)
            {
                temp_name = temp_view_obj.name.Split('_');
                if(temp_name.Length > 1)
                {
                    temp_item_flag = System.Convert.ToInt32(temp_name[1]);
                    if (temp_item_flag == index)
                    {
                        ActivityTabTemplateView temp_view_script = temp_view_obj.GetComponent<ActivityTabTemplateView>();
                        if (temp_view_script != null)
                        {
                            SetTabBgState(temp_view_script, value, item);
                        }
                        break;
                    }
                }
            }
        }
    }

    private void RefreshRightTab(SevenDayShowStruct item, bool isInitSelect = true)
    {
        mView.RightComp.RefreshRightComp(item, isInitSelect);
    }
	
	/// <summary>
	/// Opens the VIP tip as a child of the seven-day window, then sets it to the gold tip type with
	/// the target VIP level and gold amount.
	/// </summary>
	public void SwitchToGoldTip(int targetVipLevel, int gold)
	{
		AllWndInstance.Instance.SevenDaysActivityWnd.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
		AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD , targetVipLevel , gold);
	}
}
