/*
 * Drives the right-hand panel of the seven-day activity: an achievement progress strip at the top,
 * plus up to TabObjs.Length tabs built from three config tables for one day. RefreshRightComp runs
 * in a fixed order: it sets the labels, fills the achievement strip from the local player's
 * SevenTargetPropertyList, then rebuilds the tabs. The tab rebuild clears mTabPropertyList, fills
 * it from seven-target, half-price and daily-reward rows, sorts it by configured order and
 * switches to mSelectedIndex. SwitchTab shows one of the three child components and hands it the
 * chosen TabProperty. Claiming a reward attaches OnGetCallBack to the received-flag node and sends
 * the request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SevenDaysRightComp : MonoBehaviour {

    public SevenDaysSevenTargetComp SevenTargetComp;
    public SevenDaysHalfRewardComp HalfRewardComp;
    public SevenDaysDailyRewardComp DailyRewardComp;
    // Tab部分
    public GameObject[] TabObjs;
    public UILabel[] LblTabTitles;
    public UISprite[] TabBg;
    public UISprite[] TabBgLight;
    public GameObject[] TabStates;

    // 成就信息
    public UISlider ProgressSlider;
    public UILabel LblProgressTitle;
    public UILabel LblProgress;
    public UILabel LblRewardPre;
    public UIGrid RewardGrid;
    public UIButton BtnGet;
    public UILabel LblBtnGet;
    public GameObject ReceiveState;
    public UILabel[] LblRewardValues;

    public GameObject AchievementProgressContainer;
    /// <summary>
    /// Indexes both TabObjs and mTabPropertyList; it survives refreshes when isInitSelect is false.
    /// </summary>
    private int mSelectedIndex = 0; // 默认选中3组TAB中的第一个
    /// <summary>
    /// Rebuilt on every RefreshSevenDaysTargetView; entry i drives TabObjs[i] for every shown tab.
    /// </summary>
    private List<TabProperty> mTabPropertyList = new List<TabProperty>(); // 三组tab信息
    // 领取回包回调
    private ViAsynCallback<ViReceiveDataNode, object> _getCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Set by OnBtnGetClick, read and cleared by OnGetCallBack; null means the callback has nothing
    /// to apply.
    /// </summary>
    private ReceiveDataSevenTargetProperty mReceiveData = null; // 待领取的成就数据对象

    public void Clear()
    {
        // Child components are cleared only when assigned in the inspector.
        mTabPropertyList.Clear();
        if (SevenTargetComp != null)
            SevenTargetComp.Clear();
        if (HalfRewardComp != null)
            HalfRewardComp.Clear();
        if (DailyRewardComp != null)
            DailyRewardComp.Clear();
    }

    /// <summary>
    /// 刷新整个右侧
    /// </summary>
    public void RefreshRightComp(SevenDayShowStruct item, bool isInitSelect = true)
    {
        // Labels first, then the top strip, then the tab row, which ends by calling SwitchTab.
        InitView();
        RefreshAchievementView();
        RefreshSevenDaysTargetView(item.ID, isInitSelect);
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    private void InitView()
    {
        LblProgressTitle.text = ActivityHelper.GetStrFromUITextStruct(422);
        LblRewardPre.text = ActivityHelper.GetStrFromUITextStruct(423);
    }

    /// <summary>
    /// 事件：点击领取奖励
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnGetClick(GameObject go)
    {
        // Bound in RefreshAchievementView via SetBindData; mReceiveData is overwritten even with
        // null, which makes a later OnGetCallBack return early.
        var receiveData = (ReceiveDataSevenTargetProperty)ActivityHelper.GetBindData(go);
        mReceiveData = receiveData;
        if (receiveData != null)
        {
            XLUtils.ShowUIWaitingResponseWnd(10); // 发送请求后提示玩家等待
            // Drops any earlier subscription so repeated clicks leave only one handler attached.
            _getCallBack.End();
            // The handler hangs on the IsTargetReceived field's callback list, so it runs when
            // that field's update arrives, after the request below.
            receiveData.IsTargetReceived.CallbackList.Attach(_getCallBack, OnGetCallBack);
            PlayerCellInvoker.PlayerRequestTargetReward(Player.LocalPlayer, receiveData.TargetID.Value);
        }
    }

    #region 七天内 领取成就目标回调
    /// <summary>
    /// 领取成就目标回调
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="obj"></param>
    private void OnGetCallBack(uint eventID, ViReceiveDataNode node, object obj)
    {
        // Ended first so the handler fires once per claim, even on the early returns below.
        _getCallBack.End();
        if (!this.gameObject.activeSelf) // 界面未显示，不处理
            return;
        if (mReceiveData == null)
            return;

        // 本地数据修改
        var message = ActivityHelper.GetSevenTargetStructByID((int)mReceiveData.TargetID.Value);
        if (message == null)
            return;
        UIWaitingResponseWnd.CloseResponseWnd();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(message.RewardItems, "", UIRewardShowViewComponent.TipType.GotReward);
        mReceiveData = null;
        AllWndInstance.Instance.SevenDaysActivityWnd.RefreshData();
    }
    #endregion


    #region 刷新成就信息
    /// <summary>
    /// 刷新成就信息
    /// </summary>
    public void RefreshAchievementView()
    {
        ReceiveDataSevenTargetProperty target_property = null;
        // Picks among targets with ID up to mAchievementMax: the first one, in list order, that is
        // incomplete or unreceived, else the last one seen. Example: IDs 1, 2, 3 qualify, 1 is
        // completed and received, 2 is completed but not received, so the loop stops at 2. It
        // stays null only when no entry qualifies.
        foreach (var item in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
        {
            if (item.Value.Property.TargetID.Value <= ActivityManager.Instance.mAchievementMax)
            {
                target_property = item.Value.Property;
                if (item.Value.Property.IsTargetCompleted == 0 || item.Value.Property.IsTargetReceived == 0) // 未完成或未领取的成就优先显示
                    break;
            }
        }
        ReceiveDataSevenTargetProperty receive_data = target_property;

        // Cleared up front so only the claimable branch below re-attaches a click handler.
        UIEventListener.Get(BtnGet.gameObject).onClick = null;

        List<SevenTargetStruct> data_list = ViSealedDB<SevenTargetStruct>.Datas;
        int count = data_list.Count;
        if (receive_data != null) // 七日目标数据不为空
        {
            LblProgress.text = receive_data.ArchiveCount.Value.ToString() + "/" + receive_data.TotalCount.Value.ToString();
            // Example: 3 achieved of 5 gives 0.6; 7 of 5 gives 1.4, which is clamped to 1 for the
            // slider.
            float percent = receive_data.ArchiveCount.Value * 1f / receive_data.TotalCount.Value;
            percent = Math.Min(percent, 1.0f);
            ProgressSlider.value = percent;
            // Three states: completed and received shows only the received marker; completed but
            // unreceived shows an enabled button with the handler and bound data; not completed
            // shows a disabled button with different text.
            if (receive_data.IsTargetCompleted == 1) // 已完成
            {
                if (receive_data.IsTargetReceived == 1) // 已领取
                {
                    ReceiveState.SetActive(true);
                    BtnGet.gameObject.SetActive(false);
                }
                else
                {
                    ReceiveState.SetActive(false);
                    BtnGet.gameObject.SetActive(true);
                    ActivityHelper.SetUIButtonStateFor146(BtnGet, true);
                    LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(424);
                    // Requires a child named "Bg" under the button's parent, otherwise Find
                    // returns null and this line throws.
                    BtnGet.transform.parent.Find("Bg").GetComponent<UISprite>().spriteName = "HuangSeAnNiu146";
                    UIEventListener.Get(BtnGet.gameObject).onClick = OnBtnGetClick;
                    ActivityHelper.SetBindData(BtnGet.gameObject, receive_data);
                }
            }
            else
            {
                ReceiveState.SetActive(false);
                BtnGet.gameObject.SetActive(true);
                ActivityHelper.SetUIButtonStateFor146(BtnGet, false);
                LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(1502);
            }

            // 奖励Icon
            for (int i = 0; i < count; i++)
            {
                // Finds the config row matching the current target to build its reward icons.
                SevenTargetStruct item = data_list[i];
                if (item.ID == receive_data.TargetID.Value)
                {
                    // Old icons are removed immediately so the grid rebuild starts empty.
                    XLUtils.RemoveChildrenImmediate(RewardGrid.gameObject);
                    List<GameObject> reward_list = UICommonItemHeadComponent.createItemList(RewardGrid.transform, item.RewardItems, true, false);
                    int reward_count = reward_list.Count;
                    // Only as many rewards as there are count labels are scaled, activated and
                    // labelled; extra icons are left as createItemList produced them.
                    reward_count = Math.Min(reward_count, LblRewardValues.Length);
                    for (int j = 0; j < reward_count; j++)
                    {
                        GameObject reward = reward_list[j];
                        reward.transform.localScale = new Vector3(0.45f, 0.45f, 1.0f);
                        UICommonItemHeadComponent comp = reward.GetComponent<UICommonItemHeadComponent>();
                        reward.SetActive(true);
                        if (comp != null)
                        {
                            UILabel item_count = LblRewardValues[j];
                            item_count.gameObject.SetActive(true);
                            // Each count is read by index from the row's RewardItems, and the
                            // icon's own count label is hidden so the external label is the only
                            // one shown.
                            item_count.text = "x" + XLUtils.GetItemCountByIndex(item.RewardItems, j).ToString();
                            comp.m_ItemCountLabel.gameObject.SetActive(false);
                        }
                    }
                    // Hides leftover labels; with 2 rewards and 4 labels, labels 2 and 3 are
                    // hidden.
                    for (int j = reward_count; j < LblRewardValues.Length; j++)
                    {
                        LblRewardValues[j].gameObject.SetActive(false);
                    }
                    RewardGrid.repositionNow = true;
                    break;
                }
            }
        }
        else // 所有成就均领取完成，隐藏成就台
        {
            // No qualifying target: shows "0/" plus row 1's ComplateData (index 0 is skipped, as
            // in the table loops here); the slider, button and icons are left as they were.
            if (count > 1)
                LblProgress.text = "0/" + data_list[1].ComplateData.ToString();
            else
                LblProgress.text = string.Empty;

        }
    }
    #endregion

    #region 刷新三组TAB
    #region 获取 7天后 三组TAB信息

    #region 七日目标
    /// <summary>
    /// 获取 七日目标 Tab信息
    /// </summary>
    /// <param name="day_index"></param>
    private void GetSevenTargetTabPropertyList(int day_index)
    {
        List<SevenTargetStruct> target_list = ViSealedDB<SevenTargetStruct>.Datas;
        int target_count = target_list.Count;
        // Starts at index 1 like the other table scans, and skips IDs up to mAchievementMax
        // because those feed the top strip. TabType must read "order:name": a non-numeric order
        // makes Convert throw, and a missing colon makes temps[1] throw. Rows sharing a day and
        // order collapse into the first row's tab.
        for (int i = 1; i < target_count; i++)
        {
            var target_item = target_list[i];
            if (target_item != null && target_item.DayIndex == day_index && target_item.ID > ActivityManager.Instance.mAchievementMax) // 成就ID之前的，已显示在顶部
            {
                string[] temps = target_item.TabType.Split(':');
                int order = Convert.ToInt32(temps[0]);
                if (!CheckTabOrderExist(order, EContentType.eSevenTarget))
                {
                    TabProperty tab_pro = new TabProperty();
                    tab_pro.mContentType = EContentType.eSevenTarget;
                    tab_pro.mOrder = order;
                    tab_pro.mID = target_item.ID;
                    tab_pro.mName = temps[1];
                    tab_pro.mDayIndex = day_index;
                    mTabPropertyList.Add(tab_pro);
                }
            }
        }
    }
    #endregion

    #region 半价礼包
    /// <summary>
    /// 获取 半价礼包 Tab信息
    /// </summary>
    /// <param name="day_index"></param>
    private void GetHalfRewardTabPropertyList(int day_index)
    {
        List<HalfRewardStruct> reward_list = ViSealedDB<HalfRewardStruct>.Datas;
        int reward_count = reward_list.Count;
        // In effect a direct lookup: only row day_index is considered, and its ID must also equal
        // day_index. Example: day 3 uses reward_list[3] with ID 3. A day below 1 or past the table
        // end yields no tab.
        for (int i = 1; i < reward_count; i++)
        {
            if (i == day_index)
            {
                var reward_item = reward_list[i];
                if (string.IsNullOrEmpty(reward_item.TabType) || reward_item.ID != day_index)
                    continue;

                string[] temps = reward_item.TabType.Split(':');
                int order = Convert.ToInt32(temps[0]);
                if (!CheckTabOrderExist(order, EContentType.eHalfReward))
                {
                    TabProperty tab_pro = new TabProperty();
                    tab_pro.mContentType = EContentType.eHalfReward;
                    tab_pro.mOrder = order;
                    tab_pro.mID = reward_item.ID;
                    tab_pro.mName = temps[1];
                    tab_pro.mDayIndex = day_index;
                    mTabPropertyList.Add(tab_pro);
                }
                break;
            }
        }
    }
    #endregion

    #region 每日惊喜
    /// <summary>
    /// 获取 每日惊喜 Tab信息
    /// </summary>
    /// <param name="day_index"></param>
    private void GetDailyRewardTabPropertyList(int day_index)
    {
        List<DailyRewardStruct> reward_list = ViSealedDB<DailyRewardStruct>.Datas;
        int reward_count = reward_list.Count;
        for (int i = 1; i < reward_count; i++)
        {
            var reward_item = reward_list[i];
            // Every daily-reward row for the day with a non-empty TabType can add a tab, one per
            // distinct order.
            if (string.IsNullOrEmpty(reward_item.TabType) || reward_item.DayIndex != day_index)
                continue;

            string[] temps = reward_item.TabType.Split(':');
            int order = Convert.ToInt32(temps[0]);
            if (!CheckTabOrderExist(order, EContentType.eDailyReward))
            {
                TabProperty tab_pro = new TabProperty();
                tab_pro.mContentType = EContentType.eDailyReward;
                tab_pro.mOrder = order;
                tab_pro.mID = reward_item.ID;
                tab_pro.mName = temps[1];
                tab_pro.mDayIndex = day_index;
                mTabPropertyList.Add(tab_pro);
            }
        }
    }
    #endregion

    /// <summary>
    /// 检测多组TAB是否配置了相同的顺序
    /// </summary>
    /// <param name="order"></param>
    /// <param name="conent_type"></param>
    /// <returns></returns>
    private bool CheckTabOrderExist(int order, EContentType conent_type)
    {
        // True when any existing tab already has this order, whatever its type; a clash across
        // types is logged and still blocks the new tab. Because the fill order is seven-target,
        // then half-price, then daily, the earlier type wins.
        int count = mTabPropertyList.Count;
        for (int i = 0; i < count; i++)
        {
            TabProperty item = mTabPropertyList[i];
            if (item.mOrder == order)
            {
                if (item.mContentType != conent_type)
                {
                    HayDebug.LogError("CheckTabOrderExist,conent_type:" + conent_type + " mContentType:" + item.mContentType);
                }
                return true;
            }
        }
        return false;
    }

    #endregion

    /// <summary>
    /// 刷新 七日系列 右侧窗口
    /// </summary>
    /// <param name="day_index"></param>
    /// <param name="isInitSelect"></param>
    private void RefreshSevenDaysTargetView(int day_index, bool isInitSelect = true)
    {
        // 重置
        if (isInitSelect)
        {
            // A fresh selection starts at the first tab; otherwise the previous index is kept,
            // clamped only to the number of tab slots.
            mSelectedIndex = 0;
        }
        else
        {
            if (mSelectedIndex < 0 || mSelectedIndex >= TabObjs.Length)
            {
                mSelectedIndex = 0;
            }
        }
        mTabPropertyList.Clear();
        GetSevenTargetTabPropertyList(day_index);
        GetHalfRewardTabPropertyList(day_index);
        GetDailyRewardTabPropertyList(day_index);
        // Orders are unique because of CheckTabOrderExist, so the unstable List.Sort still gives a
        // fixed left-to-right layout.
        mTabPropertyList.Sort(OnTabOrderCompare);

        int count = mTabPropertyList.Count;
        // Tabs beyond the available slots are dropped.
        count = Math.Min(count, TabObjs.Length);
        for (int i = 0; i < count; i++)
        {
            GameObject go = TabObjs[i];
            go.SetActive(true);
            var tab_pro = mTabPropertyList[i];
            LblTabTitles[i].text = tab_pro.mName;
            // Each shown tab is reset to the unselected look; SwitchTab then highlights one of
            // them.
            TabBg[i].spriteName = "xiaoyeqian";
            TabBgLight[i].gameObject.SetActive(false);
            LblTabTitles[i].color = new Color(0.6f, 0.7f, 0.8f);
            UIEventListener.Get(go).onClick = OnTabClick;

            RefreshTabState(i, tab_pro);
        }
        // Slots without a tab are hidden.
        for (int i = count, j = TabObjs.Length; i < j; i++)
        {
            TabObjs[i].SetActive(false);
        }
        SwitchTab(mSelectedIndex);
    }

    /// <summary>
    /// 刷新tab上的红点 可领取的字样
    /// </summary>
    /// <param name="index"></param>
    /// <param name="tab_property"></param>
    void RefreshTabState(int index, TabProperty tab_property)
    {
        // The badge is chosen by content type; a null property just hides it.
        if (tab_property != null)
        {
            bool overFlagShowRedDot = false;
            ViStreamUInt32 id = new ViStreamUInt32((uint)tab_property.mID);
            if (tab_property.mContentType == EContentType.eSevenTarget)
            {
                overFlagShowRedDot = CheckXHDForSevenTarget(tab_property);
            }
            else if (tab_property.mContentType == EContentType.eHalfReward)
            {
                overFlagShowRedDot = CheckHalfRewardForDailyReward(tab_property);
            }
            else if (tab_property.mContentType == EContentType.eDailyReward)
            {
                overFlagShowRedDot = CheckXHDForDailyReward(tab_property);
            }
            TabStates[index].SetActive(overFlagShowRedDot);
        }
        else
        {
            TabStates[index].SetActive(false);
        }
    }

    /// <summary>
    /// 是否显示左侧的叹号，红点
    /// </summary>
    /// <param name="tab_property"></param>
    /// <returns></returns>
    bool CheckHalfRewardForDailyReward(TabProperty tab_property)
    {
        // Half-price state is keyed by day index in HalfRewardPropertyList; a negative day is
        // clamped to 0. The badge shows while an entry exists and HalfBuyState is 0.
        int day_index = tab_property.mDayIndex;
        day_index = Math.Max(day_index, 0); // 小于0时重置为0
        ViStreamUInt32 id = new ViStreamUInt32((uint)day_index);
        ReceiveDataHalfRewardProperty property = new ReceiveDataHalfRewardProperty();
        if (Player.LocalPlayer.Property.HalfRewardPropertyList.TryGetValue(id, out property))
        {
            return property.HalfBuyState.Value == 0; // 0,未购买 1.已购买
        }
        return false;
    }

    /// <summary>
    /// 是否显示左侧的叹号，红点
    /// </summary>
    /// <param name="tab_property"></param>
    /// <returns></returns>
    bool CheckXHDForSevenTarget(TabProperty tab_property)
    {
        List<SevenTargetStruct> refer_list = ViSealedDB<SevenTargetStruct>.Datas;
        int count = refer_list.Count;
        // Scans every seven-target row grouped under this tab (same day and order) and returns
        // true if any is completed but unreceived. Example: rows 12 and 13 both have day 2 and
        // order 1, and 13 is completed but unreceived, so the badge shows.
        for (int i = 1; i < count; i++)
        {
            SevenTargetStruct item = refer_list[i];
            if (item.DayIndex == tab_property.mDayIndex)
            {
                string[] temps = item.TabType.Split(':');
                int order = Convert.ToInt32(temps[0]);
                if (tab_property.mOrder == order)
                {
                    ViStreamUInt32 id = new ViStreamUInt32((uint)item.ID);
                    ReceiveDataSevenTargetProperty property;
                    if (Player.LocalPlayer.Property.SevenTargetPropertyList.TryGetValue(id, out property))
                    {
                        if (property != null && property.IsTargetCompleted == 1 && property.IsTargetReceived == 0) // 编号相等、领取条件已完成、但未领取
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
    /// 是否显示左侧的叹号，红点
    /// </summary>
    /// <param name="tab_property"></param>
    /// <returns></returns>
    bool CheckXHDForDailyReward(TabProperty tab_property)
    {
        // Always false, so daily-reward tabs never show a badge.
        return false;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="type1"></param>
    /// <param name="type2"></param>
    /// <returns></returns>
    private int OnTabOrderCompare(TabProperty type1, TabProperty type2)
    {
        // Sorts ascending by mOrder, so smaller orders sit further left.
        if (type1.mOrder < type2.mOrder)
            return -1;
        else if (type1.mOrder > type2.mOrder)
            return 1;
        else
            return 0;
    }
    #endregion

    #region 事件：点击 Tab
    /// <summary>
    /// 点击切换 Tab
    /// </summary>
    private void OnTabClick(GameObject go)
    {
        // Maps the clicked slot object back to its index.
        int count = TabObjs.Length;
        int i = 0;
        for (; i < count; i++)
        {
            if (TabObjs[i] == go) // 选中目标Tab
            {
                SwitchTab(i);
                break;
            }
        }
        // After switching, a half-price tab also triggers a full activity window refresh.
        if (mTabPropertyList[i].mContentType == EContentType.eHalfReward)
        {
            AllWndInstance.Instance.SevenDaysActivityWnd.RefreshData();
        }
    }
    #endregion

    #region 界面切换
    /// <summary>
    /// 切换TAB
    /// </summary>
    /// <param name="index"></param>
    private void SwitchTab(int index)
    {
        // 重置选中的Tab显示
        TabBg[mSelectedIndex].spriteName = "xiaoyeqian";
        // The old selection is restored before mSelectedIndex changes, since afterwards the old
        // index is lost.
        LblTabTitles[mSelectedIndex].color = new Color(0.6f, 0.7f, 0.8f);
        TabBgLight[mSelectedIndex].gameObject.SetActive(false);
        mSelectedIndex = index;

        // 选中目标Tab的显示效果
        TabBg[index].spriteName = "xiaoyeqianxuanzhongtai";
        TabBgLight[mSelectedIndex].gameObject.SetActive(true);
        LblTabTitles[mSelectedIndex].color = new Color(1.0f, 1.0f, 1.0f);

        // 展示不同的内容
        TabProperty tab_property = mTabPropertyList[index];
        // All three content components are hidden, then only the selected type is shown; the
        // progress strip stays visible except for half-price.
        SevenTargetComp.gameObject.SetActive(false);
        HalfRewardComp.gameObject.SetActive(false);
        DailyRewardComp.gameObject.SetActive(false);
        AchievementProgressContainer.SetActive(true);
        if (tab_property.mContentType == EContentType.eSevenTarget) // 加载七日目标 
        {
            SevenTargetComp.mTabProperty = tab_property;
            SevenTargetComp.Show();
        }
        else if (tab_property.mContentType == EContentType.eHalfReward) // 加载半价礼包 
        {
            HalfRewardComp.mTabProperty = tab_property;
            HalfRewardComp.Show();
            // Half-price content replaces the achievement progress strip.
            AchievementProgressContainer.SetActive(false);
            // The badge is recomputed after Show, so it reflects the current purchase state.
            RefreshTabState(index, tab_property);
        }
        else if (tab_property.mContentType == EContentType.eDailyReward) // 加载每日惊喜 
        {
            DailyRewardComp.mTabProperty = tab_property;
            DailyRewardComp.Show();
        }
    }
    #endregion

    #region 规范接口
    // 规范外部的刷新行为 暂时使用七日目标

    /// <summary>
    /// 刷新特定数据的界面
    /// </summary>
    /// <param name="target_item"></param>
    public void RefreshSpecifyViewForSevenTarget(SevenTargetStruct target_item)
    {
        // Acts only while the seven-target view is visible: it refreshes the badge of every tab
        // matching the row's day and order, then forwards the row to the component.
        if (SevenTargetComp != null)
        {
            if (SevenTargetComp.IsVisible())
            {
                string[] temps = target_item.TabType.Split(':');
                int order = Convert.ToInt32(temps[0]);
                int count = mTabPropertyList.Count;
                for (int i = 0; i < count; i++)
                {
                    TabProperty tab_pro = mTabPropertyList[i];
                    if (tab_pro != null && tab_pro.mDayIndex == target_item.DayIndex && tab_pro.mOrder == order)
                    {
                        RefreshTabState(i, tab_pro);
                    }
                }
                SevenTargetComp.RefreshSpecifyViewByData(target_item);
            }
        }
    }
   
    #endregion


    #region 数据结构
    /// <summary>
    /// 七日系统 第二部分更多Tab子项数据结构
    /// 分别为 “七日目标、半价礼包、每日惊喜”
    /// </summary>
    public class TabProperty
    {
        /// <summary>
        /// For half-price tabs this equals the day index; for the other types it is the first
        /// matching row's ID.
        /// </summary>
        public int mID;             // 对应子表ID
        public int mOrder;          // Tab显示顺序 从左到右
        public string mName;        // Tab显示名称
        public EContentType mContentType;
        /// <summary>
        /// Used by the badge checks to find rows and player state for the same day.
        /// </summary>
        public int mDayIndex;
    }

    public enum EContentType
    {
        eNone = 0,
        eSevenTarget = 1,
        eHalfReward = 2,
        eDailyReward = 3,
        eMax
    }
    #endregion
}
