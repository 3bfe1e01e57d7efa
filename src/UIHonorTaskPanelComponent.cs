/*
 * Drives the honor task panel, made of four task-category tabs, a scrolling list of unclaimed
 * tasks for the selected tab, and a header. The header shows the current and next designation with
 * honor-point progress toward the next one. The first initView while the panel is active builds
 * the tabs; after that, initView and UpdateView reassign ShowState, whose setter rebuilds the list
 * and the tab progress and red points. Tab clicks reach the same setter through _TabOnClick. Rows
 * are bound in OnRefreshCallBack, and DeleteEventListener reaches into them to end their
 * subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHonorTaskPanelComponent : MonoBehaviour
{
    #region 外部变量

    [SerializeField]
    private UITabContainerComponent tabContainerComponent;

    [SerializeField]
    private UIDragPanelOptimise DragPanel;

    [SerializeField]
    private UIHonorStarItemComponent currentStarItemComponent;

    [SerializeField]
    private UIHonorStarItemComponent nextStarItemComponent;

    [SerializeField]
    private UISlider slider;

    [SerializeField]
    private UILabel SliderLabel;

    [SerializeField]
    private UILabel CountLabel;

    #endregion

    #region 内部成员

    /// <summary>
    /// Makes tab setup run once; later views only refresh through ShowState.
    /// </summary>
    private bool isInit = false;

    #endregion

    #region 外部事件和函数
    //初始化

    private void init()
    {
        isInit = true;
        tabContainerComponent.init(_TabOnClick);
        initTabContainer();
        AddEventListener();
    }

    public void AddEventListener()
    {
    }

    //注销事件
    public void RemoveEventListener()
    {

    }

    public void DeleteEventListener()
    { 
        // Passing true includes inactive rows, so hidden rows also end their received-flag
        // subscriptions.
        UIHonorTaskItemComponent[] components = DragPanel.Gc.GetComponentsInChildren<UIHonorTaskItemComponent>(true);

        foreach (var item in components)
        {
            item.RemoveEventListener();
        }
    }

    public void SetShow(bool bShow)
    {
        this.gameObject.SetActive(bShow);

        initView();
    }

    public void initView()
    {
        // Does nothing while the panel is inactive, so SetShow(false) only hides it.
        if (this.gameObject.activeInHierarchy)
        {
            if (!isInit)
            {
                this.init();
            }
            else
            {
                // Assigns the current value back only to rerun the setter's list and tab rebuild.
                ShowState = _showState;
            }

            this.initHeadView();
        }
    }

    public void UpdateView()
    {
        ShowState = _showState;
        initHeadView();
    }

    private TaskMainType _showState;
    /// <summary>
    /// The setter rebuilds the list and tab views on every assignment, even when the value does not
    /// change.
    /// </summary>
    private TaskMainType ShowState
    {
        get
        {
            return _showState;
        }
        set
        {
            _showState = value;

            this.initDragPanelView();

            this.UpdateTabView();
        }
    }

    void initHeadView()
    { 
        // The designation level is used directly as the table key, and the next level is key plus
        // one.
        int character_id = Player.LocalPlayer.Property.DesignationLevel.Value;

        int ncharacter_id = character_id + 1;

        DesignationStruct current_Struct = ViSealedDB<DesignationStruct>.Data(character_id);

        DesignationStruct next_Struct = ViSealedDB<DesignationStruct>.Data(ncharacter_id);

        currentStarItemComponent.setData(current_Struct);

        nextStarItemComponent.setData(next_Struct);

        // The header is set from the first cost-item condition whose item is honor points. Needing
        // 200 and holding 150 shows "150/200" with the slider at 0.75. Holding 300 shows "300/200"
        // with the slider clamped to 1. If no such condition exists, the labels keep their earlier
        // text.
        for (int i = 0; i < current_Struct.ConditonExNodeList.Length; i++)
        { 
            ConditonExNode node = current_Struct.ConditonExNodeList[i];

            if (node.ConditionType.Value == (int)ConditonExType.CONDITION_TYPE_COST_ITEM)
            { 
                int itemID = node.ConditonParamter1;

                int itemCount = node.ConditonParamter2;

                if (itemID > 0 && itemCount > 0)
                {
                    int myItemCount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);

                    if (itemID == (int)VirtualItemID.GAME_ITEM_ID_HONORPOINT)
                    {
                        this.CountLabel.text = itemCount.ToString();

                        this.SliderLabel.text = string.Format("{0}/{1}", myItemCount, itemCount);

                        // Casting to float avoids integer division, which would give 0 for any
                        // partial progress.
                        float percent = myItemCount / ((float)itemCount);

                        this.slider.value = System.Math.Min(percent, 1.0f);

                        break;
                    }
                }
            }
        }
    }

    void initDragPanelView()
    {
        List<ReceiveDataTaskProperty> dataList = new List<ReceiveDataTaskProperty>();

        ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTaskProperty, TaskProperty> propertylist = null;

        // The week tab reads the week list. Every other tab reads the achievement list and filters
        // it by MainType below.
        if (this._showState == TaskMainType.MAIN_TYPE_WEEK)
        {
            propertylist = Player.LocalPlayer.Property.WeekTaskPropertyList;
        }
        else
        {
            propertylist = Player.LocalPlayer.Property.AchieveTaskPropertyList;
        }

        // Claimed tasks are dropped. Completed tasks are inserted at the front, so they sit above
        // incomplete ones in reverse encounter order: completed A then B, plus incomplete C, gives
        // B, A, C.
        foreach (var item in propertylist.Array)
        {
            ReceiveDataTaskProperty taskProperty = item.Value.Property;

            if (taskProperty.IsTaskReceived.Value > 0)
            { 
                continue;
            }

            TaskStruct taskStruct = ViSealedDB<TaskStruct>.Data(taskProperty.TaskID.Value);

            if (taskStruct.MainType.Value != (int)this._showState)
            { 
                continue;
            }

            if (taskProperty.IsTaskCompleted.Value > 0)
            { 
                dataList.Insert(0, taskProperty);
            }
            else
            { 
                dataList.Add(taskProperty);
            }
        }

        this.DragPanel.Begin<ReceiveDataTaskProperty>(dataList, OnRefreshCallBack);

    }

    void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // The element comes from the list built in initDragPanelView, so the cast matches.
        ReceiveDataTaskProperty taskProperty = (ReceiveDataTaskProperty)dataElement;

        UIHonorTaskItemComponent taskItemComponent = go.GetComponent<UIHonorTaskItemComponent>();

        taskItemComponent.SetData(taskProperty, dragPanel);

    }

    void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        Component.UpdateTabSelectView(data);

        // TabIndex holds the enum value, so casting it back gives the category.
        ShowState = (TaskMainType)data.TabIndex;
    }

    private void initTabContainer()
    {
        List<TaskMainType> tabList = new List<TaskMainType>();

        tabList.Add(TaskMainType.MAIN_TYPE_WEEK);
        tabList.Add(TaskMainType.MAIN_TYPE_GROWTH);
        tabList.Add(TaskMainType.MAIN_TYPE_REPUTATION);
        tabList.Add(TaskMainType.MAIN_TYPE_SOCIAL);

        List<UITabContainerComponent.TabDataStruct> dataList = new List<UITabContainerComponent.TabDataStruct>();

        for (int i = 0; i < tabList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();

            // Both the sort and the tab index use the enum value; _TabOnClick and UpdateTabView
            // rely on that mapping.
            data.SortIndex = (int)tabList[i];
            data.TabIndex = (int)tabList[i];
            data.TabName = this.TabName(tabList[i]);

            dataList.Add(data);
        }

        // Week is the initially selected tab.
        this.tabContainerComponent.SetData(dataList, (int)tabList[0]);
        UpdateTabView();
    }

    void UpdateTabView()
    {
        for(int i=0;i<this.tabContainerComponent.TabItems.Count;++i)
        { 
            UITabItemComponent Comp = tabContainerComponent.TabItems[i];

            // Each tab item must have children named TipContainer and ProgressLabel.
            GameObject TipContainer = Comp.transform.Find("TipContainer").gameObject;

            UILabel ProgressLabel = Comp.transform.Find("ProgressLabel").GetComponent<UILabel>();

            TaskMainType taskMainType = (TaskMainType)Comp.Data.TabIndex;

            // The tip marker appears only on the week tab.
            TipContainer.SetActive(taskMainType == TaskMainType.MAIN_TYPE_WEEK);

            int maxProgress = 0;
            int curProgress = 0;

            // Scans every static task in the category and adds its first honor-point reward to the
            // maximum. The same amount goes to current only if the player's property is found and
            // already claimed. Tasks worth 10, 20 and 30 points, with the 20 claimed, give
            // "(20/60)".
            for (int j = 0; j < ViSealedDB<TaskStruct>.Datas.Count; j++)
            {
                TaskStruct task_struct = ViSealedDB<TaskStruct>.Datas[j];

                if (task_struct.MainType == (int)taskMainType)
                {
                    RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(task_struct.TaskReward.Value);

                    for (int k = 0; k < rewardStruct.RewardNodeList.Length; k++)
                    {
                        RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[k];

                        if (rewardNode.ItemID == (int)VirtualItemID.GAME_ITEM_ID_HONORPOINT &&
                            rewardNode.ItemCount > 0)
                        {
                            maxProgress += rewardNode.ItemCount;

                            ReceiveDataTaskProperty property = AllWndInstance.Instance.UIHonorWndInstance.GetReceiveDataTaskProperty(task_struct);

                            if (property != null && property.IsTaskReceived > 0)
                            {
                                curProgress += rewardNode.ItemCount;
                            }

                            break;
                        }
                    }
                }
            }

            ProgressLabel.text = string.Format("({0}/{1})", curProgress, maxProgress);

            // The red point comes from HonorTaskRewardEnable, which is true when any completed
            // task in the category is still unclaimed.
            bool show_point = AllWndInstance.Instance.UIHonorWndInstance.HonorTaskRewardEnable(taskMainType);

            Comp.ShowPoint(show_point);
        }
    }

    string TabName(TaskMainType tab)
    {
        if (tab == TaskMainType.MAIN_TYPE_WEEK)
        {
            return ViSealedDB<UITextStruct>.Data(2060).Name;
        }
        else if (tab == TaskMainType.MAIN_TYPE_GROWTH)
        {
            return ViSealedDB<UITextStruct>.Data(2061).Name;
        }
        else if (tab == TaskMainType.MAIN_TYPE_REPUTATION)
        {
            return ViSealedDB<UITextStruct>.Data(2062).Name;
        }
        else if (tab == TaskMainType.MAIN_TYPE_SOCIAL)
        {
            return ViSealedDB<UITextStruct>.Data(2063).Name;
        }
        // Any other category gets an empty name.
        return string.Empty;
    }

    #endregion
}
