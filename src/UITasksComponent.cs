/*
 * Runs a three-tab task window: one tab shows a quest list panel, one shows an achievement panel
 * with a row of type filters and a progress bar with a claimable reward, and one shows a
 * daily-task panel. AddReference finds every child by its path and builds the tab bar, and
 * AddEventListener then subscribes to the local player's task and achievement properties. Each
 * property change refreshes the panels that are shown and the notice icons on the tabs. Show
 * rebuilds the view through initView and then reopens the tab used last. Static helpers filter the
 * player's task list by type, level and completion state, and the tab icons are set from those
 * lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITasksComponent : BaseWindow
{
    #region 自身成员
    /// <summary>
    /// The four filter buttons. They are destroyed and rebuilt on every Show, and handleTypeClick
    /// indexes this list up to _ITEM_TYPES_COUNT, so the list must be filled before any tab click
    /// selects a type.
    /// </summary>
    private List<UIAchievementTypeItem> _achievementtypeList = new List<UIAchievementTypeItem>();

    private UIGrid _achievementTypeGrid;

    private UISlider _achievementProgressIndex;

    private UILabel _achievementProgressLabel;

    private GameObject _achievementTypeItem;

    private GameObject _rewardInfoTemplate;

    private GameObject _achievementTaskPanel;  //任务列表
    private GameObject _achievementTypePanel;  //任务类型
    private GameObject _achievementProgreePanel;  //上方奖励进度条

    private GameObject _rewardBtn;

    private GameObject _aoChaoSprite0;
    private GameObject _aoChaoSprite1;

    /// <summary>
    /// Written only by _updateTabSig, and only when the player meets the daily-task level limit;
    /// otherwise it keeps its last value.
    /// </summary>
    private bool dailytaskcompleted = false;

    private UIDayTaskComponent _dayTaskComp;

    /// <summary>
    /// The filter type selected last, passed to the achievement panel through SetData.
    /// </summary>
    private UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE _type;

    /// <summary>
    /// Compared against TaskStruct.IsMainTask; a task counts as a main task only when the two are
    /// equal.
    /// </summary>
    private static readonly int _MAIN_TASK_TAG = 1;

    private AchievementTaskComponent _achieveComp;

    private UIQuestComponent _questComp;

    /// <summary>
    /// The number of filter buttons built, and also the loop bound in handleTypeClick; the values 0
    /// to 3 are cast straight to ACHIEVEMENT_ITEM_TYPE.
    /// </summary>
    private static readonly int _ITEM_TYPES_COUNT = 4;

    /// <summary>
    /// Subscription handle for the daily-task list. It is attached in AddEventListener and ended in
    /// RemoveEventListener, and the three handles below follow the same pairing.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _dailyTaskEventUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _achievementTaskEventUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _completedAchievementUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Attached to AchieveTaskRewardList, but it routes to the same progress handler as the
    /// AchieveCount subscription.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _maxAchievementUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private UITabContainerComponent _tabContainerComponent;
    /// <summary>
    /// Index of the tab now on screen, with -1 meaning none. Each tab handler returns early when
    /// its own tab is already current.
    /// </summary>
    private int currentTabIndex = -1;
    /// <summary>
    /// Survives Hide and Show, so a reopened window returns to the tab that was used last.
    /// </summary>
    private int _lastTabIndex = -1;
    #endregion
    #region BaseWindow member method
    public override void Show()
    {
        base.Show();
        this.initView();
        // Resetting to -1 stops the early-return guard in the tab handlers, so the reopened tab
        // shows its panels again even when it is the same tab as before.
        this.currentTabIndex = -1;
        // The value -1 before any tab has been chosen, or any unmatched value, falls through to
        // tab 0.
        if (this._lastTabIndex == 0)
        {
            this._tab0OnClick(null);
        }
        else if (this._lastTabIndex == 1)
        {
            this._tab1OnClick(null);
        }
        else if (this._lastTabIndex == 2)
        {
            this._tab2OnClick(null);
        }
        else
        {
            this._tab0OnClick(null);
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Each child is found by its hierarchy path, so renaming or moving an object in the prefab
        // breaks the lookup here.
        this._rewardInfoTemplate = transform.Find("AnchorCenter/Board/RewardInfo").gameObject;
        this._achievementProgreePanel = transform.Find("AnchorCenter/Board/ProgressTab").gameObject;
        this._achievementProgressLabel = transform.Find("AnchorCenter/Board/ProgressTab/ProgressLabel").GetComponent<UILabel>();
        this._achievementProgressIndex = transform.Find("AnchorCenter/Board/ProgressTab/FragCnt").GetComponent<UISlider>();
        this._rewardBtn = transform.Find("AnchorCenter/Board/ProgressTab/ClaimIcon").gameObject;

        this._aoChaoSprite0 = transform.Find("AnchorCenter/Board/P_UIAoCao/AoChao0").gameObject;
        this._aoChaoSprite1 = transform.Find("AnchorCenter/Board/P_UIAoCao/AoChao1").gameObject;

        this._achievementTypeItem = transform.Find("AnchorCenter/Board/AchievementTypeItem").gameObject;
        this._achievementTypePanel = transform.Find("AnchorCenter/Board/AchievementTypeGroup").gameObject;
        this._achievementTypeGrid = transform.Find("AnchorCenter/Board/AchievementTypeGroup/AchievementTypeGrid").GetComponent<UIGrid>();

        // The sub-panels get their own references before use, and the achievement panel is given
        // the shared reward-info template. The quest and daily panels receive that template only
        // when their tabs are opened.
        this._achieveComp = transform.Find("AnchorCenter/Board/AchievementTaskPanel").GetComponent<AchievementTaskComponent>();
        this._achieveComp.AddReference();
        this._achieveComp.SetItemTemplete(this._rewardInfoTemplate);

        this._dayTaskComp = transform.Find("AnchorCenter/Board/DailyTaskPanel").GetComponent<UIDayTaskComponent>();
        this._dayTaskComp.AddReference();

        this._questComp = transform.Find("AnchorCenter/Board/QuestTaskPanel").GetComponent<UIQuestComponent>();
        this._questComp.AddReference();

        // Must run after the lookups above, because the tab bar uses them and the tab signs later
        // search under it.
        this._InitTabContainer();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

	    UIEventListener.Get(this._achievementProgreePanel).onClick = this._ProgressTabOnClick;
        // Each subscription pairs a stored handle with a handler; ending the handle in
        // RemoveEventListener detaches it. Both achievement-progress sources below share one
        // handler.
        Player.LocalPlayer.Property.DailyTaskPropertyList.CallbackList.Attach(this._dailyTaskEventUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._dailyTaskUpdateCallBack));
        Player.LocalPlayer.Property.AchieveTaskPropertyList.CallbackList.Attach(this._achievementTaskEventUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._achievementTaskUpdateCallBack));
        Player.LocalPlayer.Property.AchieveCount.CallbackList.Attach(this._completedAchievementUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._achievementProgressUpdateCallBack));
        Player.LocalPlayer.Property.AchieveTaskRewardList.CallbackList.Attach(this._maxAchievementUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._achievementProgressUpdateCallBack));

        this._achieveComp.AddEventListener();
        this._dayTaskComp.AddEventListener();
        this._questComp.AddEventListener();
        // The progress panel and the claim button share one click handler, so a click on either
        // one claims the reward.
        UIEventListener.Get(this._rewardBtn).onClick = this._ProgressTabOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ending the handles stops property callbacks after the window is hidden, so the handlers
        // do not touch objects that are not in use.
        this._dailyTaskEventUpdateCallBack.End();
        this._achievementTaskEventUpdateCallBack.End();
        this._completedAchievementUpdateCallBack.End();
        this._maxAchievementUpdateCallBack.End();

        this._achieveComp.RemoveEventListener();
        this._dayTaskComp.RemoveEventListener();
        this._questComp.RemoveEventListener();
    }
    #endregion

    /// <summary>
    /// Called on every Show. Reward icons from earlier openings are cleared before new ones are added.
    /// </summary>
    void initView()
    {
        // Refreshes data panels first, then rebuilds the filter buttons and the reward icons, and
        // sets the tab signs last so that they reflect the fresh state.
        _updateDailyList();
        _updateQuestList();
        _updateAchievementTypeList();
        _updateAchievementTaskList();
        _updateAchievementProgress();
        _CreateAchieveTaskRewardsGameObj();
        _updateTabSig();
    }

    void _updateDailyList()
    {
        // Hidden panels are skipped, so only the panel on screen is redrawn here.
        if (_dayTaskComp != null && _dayTaskComp.IsShow())
        {
            _dayTaskComp.Reflesh();
        }
    }

    void _updateQuestList()
    {
        if (_questComp != null && _questComp.IsShow())
        {
            _questComp.Reflesh();
        }
    }

    void _updateAchievementTypeList()
    {
        // Old buttons are destroyed before new ones are added; without this each Show would add
        // four more children to the grid.
        if (_achievementtypeList.Count > 0)
        {
            foreach (var e in _achievementtypeList)
            {
                NGUITools.Destroy(e.gameObject);
            }
            _achievementtypeList.Clear();
        }
        for (int i = 0; i < UITasksComponent._ITEM_TYPES_COUNT; i++)
        {
            // Cloned from the template under the grid; SetActive(true) below is needed for the
            // clone to be seen.
            UIAchievementTypeItem item = NGUITools.AddChild(this._achievementTypeGrid.gameObject, this._achievementTypeItem).GetComponent<UIAchievementTypeItem>();
            item.itemType = (UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE)i;
            item.onClickFunc = this.handleTypeClick;
            item.gameObject.SetActive(true);
            this._achievementtypeList.Add(item);
        }
        // The grid is repositioned at once so the new children are laid out in this frame, and the
        // scroll view is switched off so the fixed row cannot be dragged.
        this._achievementTypeGrid.repositionNow = true;
        this._achievementTypeGrid.Reposition();
        this._achievementTypePanel.GetComponent<UIScrollView>().enabled = false;
    }

    void _updateAchievementProgress()
    {
        int progress = Player.LocalPlayer.Property.AchieveCount.Value;
        int totalNum = Player.LocalPlayer.Property.AchieveMaxCount.Value;
        // Slider fill is the ratio of completed achievements to the current tier's target. For
        // example, 3 of 10 gives a value of 0.3 and the label "(3/10)".
        this._achievementProgressIndex.value = progress / (float)totalNum;
        this._achievementProgressLabel.text = "(" + progress.ToString() + "/" + totalNum.ToString() +")";
        _updateTabSig();
    }

    void _updateTabSig()
    {
        // Filled by _IsLevelArrived with the required level, which is not used further here.
        int level = 0;
        if (this._IsLevelArrived(LevelLimitType.LIMIT_TYPE_DAILYTASK, out level))
        {
            // Below the daily-task level limit the Tab0 icon is neither shown nor hidden here and
            // keeps whatever state it had.
            this.dailytaskcompleted = AllWndInstance.Instance.TasksWndInstance.IsDailyTaskCollectable();
            if (dailytaskcompleted)
            {
                this._tabContainerComponent.transform.Find("TabGrid/Tab0/SigIcon").gameObject.SetActive(true);
            }
            else
            {
                this._tabContainerComponent.transform.Find("TabGrid/Tab0/SigIcon").gameObject.SetActive(false);
            }
        }
        // The Tab2 icon shows when any non-main achievement is ready to claim, or when the window
        // instance reports that the progress reward is ready.
        if (_HascollectAble() || AllWndInstance.Instance.TasksWndInstance.IsProcessArrived())
        {
            this._tabContainerComponent.transform.Find("TabGrid/Tab2/SigIcon").gameObject.SetActive(true);
        }
        else
        {
            this._tabContainerComponent.transform.Find("TabGrid/Tab2/SigIcon").gameObject.SetActive(false);
        }

        // The Tab1 icon follows the completed but unclaimed main tasks from GetQuestList.
        if (_HasQuestAble())
        {
            this._tabContainerComponent.transform.Find("TabGrid/Tab1/SigIcon").gameObject.SetActive(true);
        }
        else
        {
            this._tabContainerComponent.transform.Find("TabGrid/Tab1/SigIcon").gameObject.SetActive(false);
        }
        // The claim button's look is updated together with the signs, so both follow the same
        // progress check.
        _SetAchieveBtnStatus();
    }

    bool _HasQuestAble()
    {
        List<ReceiveDataTaskProperty> questList = new List<ReceiveDataTaskProperty>();
        // Only the COLLECTABLE type fills this list; completed, unclaimed main tasks within the
        // player's level.
        UITasksComponent.GetQuestList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE, ref questList);
        return questList.Count > 0;
    }

    bool _HascollectAble()
    {
        List<ReceiveDataTaskProperty> listaccollectAbleList = new List<ReceiveDataTaskProperty>();
        // COLLECTABLE here means completed, unclaimed, not a main task and not one of the three
        // intern main types.
        UITasksComponent.GetAchieveList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE, ref listaccollectAbleList);
        return listaccollectAbleList.Count > 0;
    }

    void handleTypeClick(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE type)
    {
        // Stores the type, highlights the one button whose itemType matches, dims the other three,
        // and then has the achievement panel show that type.
        this._type = type;
        for (int i = 0; i < UITasksComponent._ITEM_TYPES_COUNT; i++)
        {
            var item = this._achievementtypeList[i];
            if (item.itemType == type)
            {
                item.highLight(true);
            }
            else
            {
                item.highLight(false);
            }
        }
        this._achieveComp.SetData(this._type);
    }

    public static void GetAchieveList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE type, ref List<ReceiveDataTaskProperty> list)
    {
        // The list is cleared first, so a caller can reuse one list between calls.
        list.Clear();
        
        UITasksComponent._GetDayTaskList(type, ref list);
        // Both public getters sort with the same comparer, so lists built from the same data come
        // out in the same order.
        list.Sort(new DayTaskDataComparer().Compare);
    }

    public static void GetQuestList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE type, ref List<ReceiveDataTaskProperty> list)
    {
        list.Clear();
        foreach (var it in Player.LocalPlayer.Property.AchieveTaskPropertyList.Array)
        {
            var info = it.Value.Property;
            // Invalid entries and tasks above the player's level are skipped before the type test.
            if (UIDailyTaskItem.isValidTaskInfo(info))
            {
                var task = ViSealedDB<TaskStruct>.Data(Convert.ToInt32(info.TaskID.Value));

                if (!_IsLevelArrived(task))
                { continue; }

                // Only the COLLECTABLE type adds anything, so for any other type the list comes
                // back empty.
                if (type == UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE)
                {
                    // A task qualifies when it is completed (non-zero), its reward is not received
                    // (zero) and it is a main task.
                    if (Convert.ToInt32(info.IsTaskCompleted.Value) != 0 && Convert.ToInt32(info.IsTaskReceived.Value) == 0 
                        && _IsMainTask(Convert.ToInt32(info.TaskID.Value)))
                    { list.Add(info); }
                }
            }
        }
        list.Sort(new DayTaskDataComparer().Compare);
    }

    static bool _IsMainTask(int taskid)
    {
        // Returns false when the database has no record for this task id.
        if (ViSealedDB<TaskStruct>.GetData(taskid) == null)
            return false;

        return ViSealedDB<TaskStruct>.GetData(taskid).IsMainTask == UITasksComponent._MAIN_TASK_TAG;
    }

    static void _GetDayTaskList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE type, ref List<ReceiveDataTaskProperty> list)
    {
        // For the EQUIP filter the comparison uses the enum value one above EQUIP, so tasks are
        // matched against the next ordinal instead of EQUIP itself.
        int intType = (int)type;
        if (type == UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_EQUIP) intType++;
        foreach (var it in Player.LocalPlayer.Property.AchieveTaskPropertyList.Array)
        {
            var info = it.Value.Property;
            if (UIDailyTaskItem.isValidTaskInfo(info))
            {
                var task = ViSealedDB<TaskStruct>.Data(Convert.ToInt32(info.TaskID.Value));

                if (!_IsLevelArrived(task))
                { continue; }

                if (type == UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE)
                {
                    // Intern daily, intern function and intern main-task entries never count as
                    // collectable achievements.
                    if (task.MainType.Value == (int)TaskMainType.TASK_MAIN_TYPE_INTERNDAILY || task.MainType.Value == (int)TaskMainType.TASK_MAIN_TYPE_INTERNFUNCTION || task.MainType.Value == (int)TaskMainType.TASK_MAIN_TYPE_INTERNMAINTASK)
                    {
                        continue;
                    }
                    if (Convert.ToInt32(info.IsTaskCompleted.Value) != 0 && Convert.ToInt32(info.IsTaskReceived.Value) == 0 && !_IsMainTask(Convert.ToInt32(info.TaskID.Value)))
                    { list.Add(info); }
                }
                else
                {
                    // For the other filters, the task's main type is mapped to a filter type, and
                    // the task is kept when it matches intType and is not a main task, whatever
                    // its completion state.
                    UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE itemtype = UIAchievementTypeItem.tellTaskItemType((TaskMainType)task.MainType.Value);
                    if (intType == (int)itemtype && !_IsMainTask(Convert.ToInt32(info.TaskID.Value)))
                    {
                        list.Add(info);
                    }
                }
            }
        }
    }
    void _updateAchievementTaskList()
    {
        if (this._achieveComp != null && this._achieveComp.IsShow())
        {
            this._achieveComp.Reflesh();
        }
    }
    #region call back
    #region UI click
    public void _closeBtnOnClick(GameObject go)
    {
        // Closing hands control back to the parent controller instead of hiding this window
        // directly.
        _GetController().GetParent().Back();
    }
    #endregion
    void _dailyTaskUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Each data callback refreshes the panels that depend on it and then recomputes the tab
        // signs.
        this._updateDailyList();
        this._updateTabSig();
    }

    void _achievementTaskUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        this._updateAchievementTaskList();
        this._updateQuestList();
        this._updateTabSig();
    }

    void _achievementProgressUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        this._updateAchievementProgress();
        this._updateTabSig();
    }

    public void _tab0OnClick(GameObject go)
    {
        // The tab named DayDaily opens the quest panel. The type filter row and progress bar are
        // hidden, and the quest panel gets the template and its references on every open before
        // Show.
        if (this.currentTabIndex == (int)TaskTabType.DayDaily)
        { return; }
        this._lastTabIndex = (int)TaskTabType.DayDaily;
        this.currentTabIndex = (int)TaskTabType.DayDaily;
        this._achievementProgreePanel.SetActive(false);
        this._achievementTypePanel.SetActive(false);

        this._achieveComp.Hide();
        this._dayTaskComp.Hide();
        this._questComp.SetItemTemplete(this._rewardInfoTemplate);
        this._questComp.AddReference();
        this._questComp.Show();
        // State 0 shows the first decorative sprite; only the achievement tab uses state 1.
        this._SetAoCaoSprite(0);

    }

    public void _tab1OnClick(GameObject go)
    {
        if (this.currentTabIndex == (int)TaskTabType.Quest)
        { return; }
        this._lastTabIndex = (int)TaskTabType.Quest;
        this.currentTabIndex = (int)TaskTabType.Quest;

        // The achievement tab shows the progress bar and the filter row, and it always opens on
        // the COLLECTABLE filter, which also refreshes the achievement panel through SetData.
        this._achievementProgreePanel.SetActive(true);
        this._achievementTypePanel.SetActive(true);
        // handleTypeClick indexes all four filter buttons, so this call relies on initView having
        // rebuilt them during Show.
        this.handleTypeClick(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE);

        this._achieveComp.Show();
        this._dayTaskComp.Hide();
        this._questComp.Hide();
        this._SetAoCaoSprite(1);
    }

    public void _tab2OnClick(GameObject go)
    {
        if (this.currentTabIndex == (int)TaskTabType.DayTask)
        { return; }

        this._lastTabIndex = (int)TaskTabType.DayTask;
        this.currentTabIndex = (int)TaskTabType.DayTask;
        this._achievementProgreePanel.SetActive(false);
        this._achievementTypePanel.SetActive(false);

        this._achieveComp.Hide();
        // The daily panel is given the template and its references again on each open, just before
        // Show.
        this._dayTaskComp.SetItemTemplete(this._rewardInfoTemplate);
        this._dayTaskComp.AddReference();
        this._dayTaskComp.Show();
        this._questComp.Hide();
        this._SetAoCaoSprite(0);
    }

    void _ProgressTabOnClick(GameObject go)
    {
        // Nothing happens until the window instance reports that the progress reward is ready.
        if (!AllWndInstance.Instance.TasksWndInstance.IsProcessArrived())
        {
            return;
        }
        // When progress is still below the tier target, the reward is shown and requested at once.
        // At or above the target it is claimed only if the target is found in AchieveTaskNumber.
        int progress = Player.LocalPlayer.Property.AchieveCount.Value;
        int totalNum = Player.LocalPlayer.Property.AchieveMaxCount.Value;
        int rightPartNum = ConstValue.AchieveTaskNumber.Value.IndexOf(totalNum);
        if (progress < totalNum)
        {
            // The reward popup opens locally before the claim request is sent to the server.
            _taskRewards();
            PlayerCellInvoker.PlayerReceiveAchieveTask(Player.LocalPlayer);

            return;
        }
        if (rightPartNum >= 0)
        {
            _taskRewards();
            PlayerCellInvoker.PlayerReceiveAchieveTask(Player.LocalPlayer);
        }
    }

    private void _CreateAchieveTaskRewardsGameObj()
    {
        RewardStruct reward = new RewardStruct();
        this._CreateAchieveTaskRewards(ref reward);
        Transform _panelTransform = this._achievementProgreePanel.transform.Find("RewardsRoot");
        // Children are destroyed from the last index down, so the indices still to be visited stay
        // valid while objects are removed.
        for (int c = _panelTransform.childCount - 1; c >= 0; c--)
        {
            NGUITools.Destroy(_panelTransform.GetChild(c).gameObject);
        }
        var prefab = this._achievementProgreePanel.transform.Find("RewardParent").gameObject;
        // Nodes with a count of zero or less get no icon. A reward that was never filled therefore
        // adds no icons.
        for (int i = 0; i < reward.RewardNodeList.Length; i++) {
			RewardStruct.RewardNode rewardNode = reward.RewardNodeList [i];
			if (rewardNode.ItemCount > 0)
			{
                var obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
                obj.SetActive(true);
                Transform go = obj.transform;
                // Each copy is placed under RewardsRoot with zero local offset and unit scale, so
                // layout comes from the parent.
                go.parent = _panelTransform;
                go.localPosition = Vector3.zero;
                go.localScale = Vector3.one;
                // The item head is built under the copy, and the Label child shows the count, for
                // example "x50".
                UICommonItemHeadComponent rewardComp = UICommonItemHeadComponent.CreateItemGameObject(go).GetComponent<UICommonItemHeadComponent>();
                rewardComp.SetData((GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID, true, -1, 1, 0, 0, false, false, 0);
                UILabel label = go.Find("Label").GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = string.Format("x{0}", rewardNode.ItemCount);
                }
            }
		}
        // The prefab is hidden after copying so it stays only as a template.
        prefab.SetActive(false);
    }

    private void _CreateAchieveTaskRewards(ref RewardStruct reward)
    {
        int progress = Player.LocalPlayer.Property.AchieveCount.Value;
        int totalNum = Player.LocalPlayer.Property.AchieveMaxCount.Value;
        // AchieveTaskNumber and AchieveTaskReward are used as parallel lists: the position of the
        // current target in the first selects the count in the second. For example, a target at
        // index 2 takes AchieveTaskReward[2].
        int rightPartNum = ConstValue.AchieveTaskNumber.Value.IndexOf(totalNum);
        // Both branches build the same reward. If the target is not in the tier list, the reward
        // passed in is left untouched.
        if (progress < totalNum && rightPartNum >= 0) 
        {
            int rightRewardNum = ConstValue.AchieveTaskReward.Value[rightPartNum];
            reward = this._CreateRewardsItems(rightRewardNum);
            return;
        }
        if (rightPartNum >= 0)
        {
            int rightRewardNum = ConstValue.AchieveTaskReward.Value[rightPartNum];
            reward = this._CreateRewardsItems(rightRewardNum);
        }
    }

    /// <summary>
    /// Every achievement-progress reward is a single node of item 2 of the BANGZUAN item type. Only
    /// its count comes from the tier table, so for example count 50 gives one node showing "x50".
    /// </summary>
    private RewardStruct _CreateRewardsItems(int count)
    {
        RewardStruct reward = new RewardStruct();
        reward.RewardNodeList[0].ItemType = new ViEnum32<GameItemType>((int)GameItemType.GAMEITEM_TYPE_BANGZUAN);
		reward.RewardNodeList[0].ItemID = 2;
		reward.RewardNodeList[0].ItemCount = count;
        return reward;
    }

    void _OnRewardBtnClickCallBack(ArrayList callBackData = null)
    {
        // Shows the reward popup and then sends the claim request, the same pair of steps as the
        // progress click.
        this._taskRewards();

        PlayerCellInvoker.PlayerReceiveAchieveTask(Player.LocalPlayer);
    }

    public void _taskRewards()
    {
        int progress = Player.LocalPlayer.Property.AchieveCount.Value;
        int totalNum = Player.LocalPlayer.Property.AchieveMaxCount.Value;
        // The tier is found by position, as in _CreateAchieveTaskRewards; this method relies on
        // the target being present in AchieveTaskNumber.
        int rightPartNum = ConstValue.AchieveTaskNumber.Value.IndexOf(totalNum);
        int rightRewardNum = ConstValue.AchieveTaskReward.Value[rightPartNum];
        RewardStruct reward = this._CreateRewardsItems(rightRewardNum);
        // The reward window is pushed as a child of this window's controller and then filled with
        // the single-node reward and the got-reward tip type.
        this._GetController().PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
    }
	#endregion
    #region tab container
    void _InitTabContainer()
    {
        GameObject tabContainerObj = this.transform.Find("AnchorCenter/Board/P_TabContainer").gameObject;
        this._tabContainerComponent = tabContainerObj.GetComponent<UITabContainerComponent>();
        // Setup runs only when the component is not yet on the object, so later AddReference calls
        // reuse the existing tab bar and its data.
        if (this._tabContainerComponent == null)
        {
            this._tabContainerComponent = tabContainerObj.AddComponent<UITabContainerComponent>();
            this._tabContainerComponent.init(this._TabOnClick);

            List<UITabContainerComponent.TabDataStruct> tabDataList = new List<UITabContainerComponent.TabDataStruct>();
            int count = 0;
            // Three tab slots exist. Slot 0 is skipped when the daily-task level limit is not met,
            // and then count ends at 2.
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)//日常
                {
                    int level = 0;
                    if (!this._IsLevelArrived(LevelLimitType.LIMIT_TYPE_DAILYTASK, out level))
                    { continue; }
                }
                count++;
                UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
                data.SortIndex = i;
                data.TabIndex = i;
                data.TabName = this._GetChannelName(i);
                tabDataList.Add(data);
            }
            // With only two tabs, the top-right background is resized and the bottom-right one is
            // moved to fit the shorter bar.
            if (count == 2)
            {
                UISprite bg2 = this.transform.Find("AnchorCenter/Board/P_UIPanel2/Container/Sprite_RightTop").GetComponent<UISprite>();
                bg2.height = 240;
                bg2.width = 482;

                UISprite bg1 = this.transform.Find("AnchorCenter/Board/P_UIPanel2/Container/Sprite_RightBottom").GetComponent<UISprite>();
                bg1.transform.localPosition = new Vector3(436f, 12f, 0f);
            }

            // A preset default tab from the window instance is used once and then reset to -1, so
            // later openings fall back to the rule below.
            if (AllWndInstance.Instance.TasksWndInstance.defaultTabIndex != -1)
            {
                this._tabContainerComponent.SetData(tabDataList, AllWndInstance.Instance.TasksWndInstance.defaultTabIndex, true);
                AllWndInstance.Instance.TasksWndInstance.defaultTabIndex = -1;
            }
            else
            {
                // With all three tabs the first tab is selected; with two tabs, index 1 is
                // selected.
                if (tabDataList.Count > 2)
                {
                    this._tabContainerComponent.SetData(tabDataList, 0, true);
                }
                else
                {
                    this._tabContainerComponent.SetData(tabDataList, 1, true);
                }
            }
        }
    }
	private void _TabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
    {
        // Tab indices are routed by TaskTabType value to the matching handlers. The selection view
        // updates only after a handler has run.
        if ((int)TaskTabType.Quest == tabData.TabIndex)
        {
            this._tab0OnClick(null);
        }
        else if ((int)TaskTabType.DayTask == tabData.TabIndex)
        {
            this._tab1OnClick(null);
        }
        else if ((int)TaskTabType.DayDaily == tabData.TabIndex)
        {
            int level = 0;
            // Below the level limit a notice opens with text 542 formatted with the required
            // level, and the method returns before UpdateTabSelectView, so the selection stays
            // where it was.
            if (!this._IsLevelArrived(LevelLimitType.LIMIT_TYPE_DAILYTASK, out level))
            {
                string content = this._GetTextName(542);
                content = string.Format(content, level);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, content);
                return;
            }
            this._tab2OnClick(null);
        }
        component.UpdateTabSelectView(tabData);
    }

    bool _IsLevelArrived(LevelLimitType type, out int level)
    {
        // The out value is the level the limit record requires; the result is true when the
        // player's level is at least that level. For example, a requirement of 20 with the player
        // at 18 returns false.
        level = ViSealedDB<LevelLimitStruct>.GetData((int)type).iNeedLevel;
        return level <= Player.LocalPlayer.Property.Level.Value;
    }

    static bool _IsLevelArrived(TaskStruct task)
    {
        // Tasks whose client level limit is above the player's level are left out of every list.
        return task.ClientLevelLimit <= Player.LocalPlayer.Property.Level.Value;
    }

    string _GetChannelName(int chanelID)
    {
        // DayTask and Quest have their own text entries; every other index, including the daily
        // slot, uses text 292.
        switch (chanelID)
        {
            case (int)TaskTabType.DayTask:
                return this._GetTextName(293);
            case (int)TaskTabType.Quest:
                return this._GetTextName(365);
            default:
                return this._GetTextName(292);
        }
    }
    #endregion

    #region 领奖按钮状态
    private void _SetAchieveBtnStatus()
    {
        // When the progress reward is ready the button gets the first sprite and label colours;
        // otherwise it gets the second set.
        if (AllWndInstance.Instance.TasksWndInstance.IsProcessArrived())
        {
            this._rewardBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuangSeAnNiu146";
            UILabel rewardLabel = this._rewardBtn.transform.Find("Label").GetComponent<UILabel>();
            rewardLabel.gradientTop = new Color32(89, 12, 7, 255);
            rewardLabel.gradientBottom = new Color32(133, 20, 8, 255);
            rewardLabel.effectColor = new Color32(249, 214, 85, 255);
        }
        else
        {
            this._rewardBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu146";
            UILabel rewardLabel = this._rewardBtn.transform.Find("Label").GetComponent<UILabel>();
            rewardLabel.gradientTop = new Color32(255, 255, 255, 255);
            rewardLabel.gradientBottom = new Color32(223, 207, 134, 255);
            rewardLabel.effectColor = new Color32(32, 49, 66, 255);
        }
    }
    #endregion

    private void _SetAoCaoSprite(int state)
    {
        // If either sprite was not found the method does nothing, and a state other than 0 or 1
        // also leaves both sprites as they are.
        if (this._aoChaoSprite0 == null || this._aoChaoSprite1 == null)
        {
            return;
        }
        if (state == 0)
        {
            this._aoChaoSprite0.SetActive(true);
            this._aoChaoSprite1.SetActive(false);
        }
        else if (state == 1)
        {
            this._aoChaoSprite0.SetActive(false);
            this._aoChaoSprite1.SetActive(true);
        }
    }
}
