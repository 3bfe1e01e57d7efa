/*
 * Window controller for the honor screen. On Open and Show it takes the shared bottom bar, with a
 * close callback, and shows money, gold and designation assets; on Close it releases the bar.
 * AddReference finds or adds UIHonorWndComponent under "Anchors" and registers it as a sub-panel,
 * and Comp exposes it to the task rows and panel. It also hosts queries used elsewhere: finding
 * the player's property for a static task, checking whether the designation can rise, and deciding
 * whether a category has a claimable reward for the red points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIHonorWnd : ViewController
{
    #region 外部参数
    public UIHonorWndComponent.HONOR_SHOW_STATE defaultShowState;
    #endregion

    #region 内部参数

    private UIHonorWndComponent _comp;

    #endregion

    public UIHonorWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UIHonorWndComponent Comp
    {
        get { return _comp; }
    }
    #region 生命周期  Open  Show Close

    public override void Open()
    {
        base.Open();
        // The bottom bar's close action is routed to the component's back button handler.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, WARN.GAMEWARN1228);

        List<VirtualItemID> data_id_list = new List<VirtualItemID>();
        data_id_list.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        data_id_list.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        data_id_list.Add(VirtualItemID.GAME_ITEM_ID_DESIGNATION);
        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(data_id_list);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, WARN.GAMEWARN1228);
        List<VirtualItemID> data_id_list = new List<VirtualItemID>();
        data_id_list.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        data_id_list.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        data_id_list.Add(VirtualItemID.GAME_ITEM_ID_DESIGNATION);
        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(data_id_list);

        base.Show();

        
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        _comp.DeleteEventListener();

    }

    public override void Back()
    {
        // Returning from the item track window, reached through a task's forward button, rebuilds
        // the component so progress made there shows up.
        if (Child == WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND)
        {
            _comp.initView();
        }
        base.Back();
    }

    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHonorWndComponent>();

        // Adds the component when the Anchors object does not already carry one.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHonorWndComponent>();
        }

        AddSubPanel(_comp);
    }

    #endregion

    #region 外部函数

    public ReceiveDataTaskProperty GetReceiveDataTaskProperty(TaskStruct taskStruct)
    { 
        ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTaskProperty, TaskProperty> tasklist =null;

        // TaskTimeType 0 searches the daily list, 1 the week list, and any other value the
        // achievement list. It is a linear search by task ID; null means not found, which
        // UpdateTabView counts as not claimed.
        if (taskStruct.TaskTimeType == 0)
        {
            tasklist = Player.LocalPlayer.Property.DailyTaskPropertyList;
        }
        else if (taskStruct.TaskTimeType == 1)
        {
            tasklist = Player.LocalPlayer.Property.WeekTaskPropertyList;
        }
        else
        {
            tasklist = Player.LocalPlayer.Property.AchieveTaskPropertyList;
        }

        foreach (var item in tasklist.Array)
        {
            ReceiveDataTaskProperty property = item.Value.Property;

            if ((int)property.TaskID.Value == taskStruct.ID)
            { 
                return property;
            }
        }

        return null;

    }

    #endregion

    #region 内部函数

    public bool CheckHonorStarUp(bool popTip = true)
    {
        if(!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_DESIGNATION,false))
        {
            return false;
        }

        int current_designation = Player.LocalPlayer.Property.DesignationLevel.Value;

        // At or above the configured cap the designation cannot rise, and the message appears only
        // when popTip is set.
        if (current_designation >= ConstValue.HonorStarUpMax.Value)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(2078).Name);
            }

            return false;
        }
        
        DesignationStruct _struct = ViSealedDB<DesignationStruct>.Data(current_designation);
        
        // Every cost-item and fight-power condition of the current level must pass, and other
        // condition types are ignored. The first failure returns false. Needing 200 of an item
        // while holding 150 fails with a message naming the item; fight power below the parameter
        // fails with a message giving the required value.
        for (int i = 0; i < _struct.ConditonExNodeList.Length; i++)
        {
            ConditonExNode node = _struct.ConditonExNodeList[i];

            if (node.ConditionType.Value == (int)ConditonExType.CONDITION_TYPE_COST_ITEM)
            {
                int itemID = node.ConditonParamter1;

                int itemCount = node.ConditonParamter2;

                if (itemID > 0 && itemCount > 0)
                {
                    int myItemCount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);

                    if (myItemCount < itemCount)
                    {
                        if (popTip)
                        {
                            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemID);

                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                                    string.Format(ViSealedDB<UITextStruct>.Data(2065).Name, itemStruct.Name));
                        }

                        return false;
                    }
                }
            }
            else if (node.ConditionType.Value == (int)ConditonExType.CONDITION_TYPE_FIGHT_POWER)
            {
                int battleValue = node.ConditonParamter1;

                if (Player.LocalPlayer.Property.FightPower.Value < battleValue)
                { 
                    if (popTip)
                    { 
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                            string.Format(ViSealedDB<UITextStruct>.Data(2064).Name, battleValue)
                            );
                    }

                    return false;
                }
            }
        }

        return true;
    }

    //爵位任务标签
    public bool HonorTaskPanelTipEnable()
    { 
        if(!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_DESIGNATION,false))
        {
            return false;
        }

        List<TaskMainType> mainTypeList = new List<TaskMainType>();

        mainTypeList.Add(TaskMainType.MAIN_TYPE_REPUTATION);
        mainTypeList.Add(TaskMainType.MAIN_TYPE_SOCIAL);
        mainTypeList.Add(TaskMainType.MAIN_TYPE_GROWTH);
        mainTypeList.Add(TaskMainType.MAIN_TYPE_WEEK);

        // The result does not depend on this order, because the loop returns true at the first
        // category with a claimable reward.
        for (int i = 0; i < mainTypeList.Count; i++)
        { 
            if(this.HonorTaskRewardEnable(mainTypeList[i]))  
            {
                return true;
            }
        }

        return false;
    }

    public bool HonorTaskRewardEnable(TaskMainType taskMainType)
    { 
        List<ReceiveDataTaskProperty> dataList = new List<ReceiveDataTaskProperty>();

        ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTaskProperty, TaskProperty> propertylist = null;

        // Chooses the list the same way initDragPanelView does, so the red point agrees with what
        // the list shows.
        if (taskMainType == TaskMainType.MAIN_TYPE_WEEK)
        {
            propertylist = Player.LocalPlayer.Property.WeekTaskPropertyList;
        }
        else
        {
            propertylist = Player.LocalPlayer.Property.AchieveTaskPropertyList;
        }

        // Skips claimed tasks and other categories, and returns true at the first completed task
        // that is still unclaimed.
        foreach (var item in propertylist.Array)
        {
            ReceiveDataTaskProperty taskProperty = item.Value.Property;

            if (taskProperty.IsTaskReceived.Value > 0)
            {
                continue;
            }

            TaskStruct taskStruct = ViSealedDB<TaskStruct>.Data(taskProperty.TaskID.Value);

            if (taskStruct.MainType.Value != (int)taskMainType)
            {
                continue;
            }

            if (taskProperty.IsTaskCompleted.Value > 0)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

}
