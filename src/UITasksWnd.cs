/*
 * Task menu window that hosts a UITasksComponent and keeps the shared bottom bar above its own
 * panel. Open and Show attach the bottom bar with a close callback and lift its depth one above
 * this window's panel; Close detaches it. IsTaskCollectabe and its helpers read the local player's
 * daily, achievement and quest data to decide whether anything can be claimed.
 * RequestCallForWuLingFirstMan sends a request for the JIANGHUQISHI daily task if it is not yet
 * completed, and attaches a one-shot listener that refreshes the lobby's task red point when the
 * daily task list next updates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
#region 游戏逻辑区

public class UITasksWnd : ViewController
{
	#region function
	private UITasksComponent _comp;
    public int  defaultTabIndex= -1;
    //待右上角每日任务中某个任务完成时刷新任务菜单的红点
    private ViAsynCallback<ViStreamUInt32, ReceiveDataTaskProperty> _dailyTaskEventUpdateCallBack =
        new ViAsynCallback<ViStreamUInt32, ReceiveDataTaskProperty>();

    public UITasksWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base (model, wndName, prefabName, -1)
	{
				
	}

	/// <summary>
	/// Null until AddReference has run.
	/// </summary>
	public UITasksComponent Comp
	{
		get{ return _comp; }
	}

    public override void Open()
    {
        base.Open();
        // The bottom bar is given _OnCloseCallBack, so its close button routes through the
        // component's close handler.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(this._OnCloseCallBack), 1233, null);
        // The bottom bar's panel goes one depth above this window's root panel so it draws on top.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void  Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(this._OnCloseCallBack), 1233, null);
        base.Show();
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
        
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // Popping the bottom bar itself as a child needs no depth change; any other child may have
        // changed the depth order, so the bar is lifted again.
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
    }

    public override void CloseChild()
    {

        WndModuleDefine.WNDMODULE type = this.Child;
        base.CloseChild();
    }


	public override void Back()
	{ 
        base.Back();
    }
	
	public void _OnCloseCallBack()
    {
        _comp._closeBtnOnClick(null);
    }
	
	public override void AddReference()
	{
		base.AddReference();

		// Uses the UITasksComponent on the "Anchors" child, adding one if the prefab has none, and
		// registers it as a sub panel.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITasksComponent>();
		if(_comp == null)
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITasksComponent>();
		
		AddSubPanel (_comp);
        
		
    }

    /// <summary>
    /// Looks up the task's reward record, pops the reward window as a child, then fills it with the
    /// reward and the task name.
    /// </summary>
    public void onRewardOK(uint uiTaskID)
    {
        TaskStruct taskStruct  = ViSealedDB<TaskStruct>.Data(uiTaskID); 
        RewardStruct reward = ViSealedDB<RewardStruct>.Data(taskStruct.TaskReward.Value);

        this.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
          AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward, taskStruct.Name, UIRewardShowViewComponent.TipType.GotReward, 0);
    }

    public override void SetDepth(int depth)
    {
    }

    /// <summary>
    /// Checks run in order and stop at the first true: daily tasks, collectable achievements,
    /// achievement progress, then quests.
    /// </summary>
    public bool IsTaskCollectabe()
    {
	    bool daily =  IsDailyTaskCollectable();
	    if (daily)
	    {
	        return true;
	    }
	    bool achievement = _HascollectAble();
	    if (achievement)
	    {
	        return true;
	    }

	    // Progress is read through the shared TasksWndInstance, not this instance.
	    bool achiProcess = AllWndInstance.Instance.TasksWndInstance.IsProcessArrived();
	    if (achiProcess)
	    {
	        return true;
	    }

	    bool quest = _HasQuestAble();
	    return quest;
    }

    /// <summary>
    /// True only when AchieveCount has reached AchieveMaxCount, no nonzero AchieveTaskRewardList
    /// entry exists under the max value, and the max value is listed in
    /// ConstValue.AchieveTaskNumber. For example, count 30 and max 30 with no entry at 30 gives
    /// true only if 30 is in that list.
    /// </summary>
    public bool IsProcessArrived()
    {
		int n_iTotalCount = Player.LocalPlayer.Property.AchieveCount.Value;
		int n_iMaxValue = Player.LocalPlayer.Property.AchieveMaxCount.Value;
		if(n_iTotalCount < n_iMaxValue)
			return false;
		
		 ReceiveDataInt8Property  t = null;
		Player.LocalPlayer.Property.AchieveTaskRewardList.TryGetValue(new ViStreamUInt32((uint)n_iMaxValue),out t);
		if(t != null && t.Value > 0)
			return false;
		bool bContainTarget = ConstValue.AchieveTaskNumber.Value.IndexOf(n_iMaxValue) >= 0;
		return bContainTarget;
    }

    public bool IsDailyTaskCollectable()
    {
        int limittype = 0;
        // The daily-task feature has a level gate of its own; below it nothing counts, whatever
        // the tasks' states.
        bool islevelarrived = _IsLevelArrived(LevelLimitType.LIMIT_TYPE_DAILYTASK,ref limittype);
        if (islevelarrived == false)
        {
            return false;
        }
        bool isAbleandNotReceiveExist = false;

        foreach (var daily in Player.LocalPlayer.Property.DailyTaskPropertyList.Array)
        {
            TaskStruct task = ViSealedDB<TaskStruct>.Data(daily.Value.Property.TaskID.Value);
            bool islevelarrive = _IsLevelArrived(task);
            if (islevelarrive == false)
            {
                continue;
            }
            // Empty tasks and JIANGHUQISHI tasks never make the daily list claimable.
            if (task.DetailType.Value == (int)TaskDetailType.TASK_EMPTY ||
                task.DetailType.Value == (int)TaskDetailType.TASK_JIANGHUQISHI)
            {
                continue;
            }
            ReceiveDataTaskProperty taskProperty = daily.Value.Property;

            //当前任务就是可领取 && 未领取  
            if (taskProperty.IsTaskCompleted.Value == (int) EnumTaskState.TASK_ACTIVE && taskProperty.IsTaskReceived.Value == (byte) EnumTaskState.TASK_ACTIVE)
            {
                isAbleandNotReceiveExist = true;
            }


            // A VIP sweep task counts only when the player's VIP level is at least TaskParamter1;
            // otherwise the flag is cleared and the loop moves to the next task.
            if (isAbleandNotReceiveExist)
            {
                //当前VIP为8 要求为9级
                if (task.DetailType.Value == (int)TaskDetailType.TASK_TY_VIP_SWEEP && Player.LocalPlayer.Property.VIPLevel.Value < task.TaskParamter1)
                { isAbleandNotReceiveExist = false; }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool _HascollectAble()
    {
		
		List<ReceiveDataTaskProperty> collectableList = new List<ReceiveDataTaskProperty>();
		UITasksComponent.GetAchieveList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE, ref collectableList);

        return collectableList.Count > 0;

    }
    private bool _HasQuestAble()
    {
        List<ReceiveDataTaskProperty> collectableList = new List<ReceiveDataTaskProperty>();
        UITasksComponent.GetQuestList(UIAchievementTypeItem.ACHIEVEMENT_ITEM_TYPE.ITEM_TYPE_COLLECTABLE, ref collectableList);

        return collectableList.Count > 0;
    }
    static private bool _IsLevelArrived(TaskStruct task)
    {
        return task.ClientLevelLimit <= Player.LocalPlayer.Property.Level.Value;
    }
    /// <summary>
    /// Writes the level required by the LevelLimitStruct row for type into level and returns
    /// whether the player has reached it.
    /// </summary>
    private bool _IsLevelArrived(LevelLimitType type,ref int level)
    {
        level = ViSealedDB<LevelLimitStruct>.GetData((int)type).iNeedLevel; 
        return level <= Player.LocalPlayer.Property.Level.Value;
    }
    public void RequestCallForWuLingFirstMan()
    {
        ViReceiveDataDictionary<ViStreamUInt32, uint, ReceiveDataTaskProperty, TaskProperty> daily = Player.LocalPlayer.Property.DailyTaskPropertyList;
        bool isAccepted = false;
        // Fallback id sent when no JIANGHUQISHI task is in the daily list.
        int taskId = 16001;
        if (daily != null)
        {
            foreach (var task in Player.LocalPlayer.Property.DailyTaskPropertyList.Array)
            {
                TaskStruct taskdesc = ViSealedDB<TaskStruct>.Data(task.Value.Property.TaskID.Value);
                if (taskdesc.DetailType.Value == (uint)TaskDetailType.TASK_JIANGHUQISHI)
                {
                    // Only the first JIANGHUQISHI task found is used; IsTaskCompleted equal to 1
                    // counts as already done, and no request is sent.
                    isAccepted = (task.Value.Property.IsTaskCompleted == 1);
                    taskId = taskdesc.ID;
                    break;
                }
            }
        }
        if (!isAccepted)
        {
            // The listener is attached before the request so that the server's update of the daily
            // list is caught.
            AddEventListenerForDailyTaskInJiangHu();
            PlayerCellInvoker.PlayerRequsetNPCChatTask(Player.LocalPlayer, (uint)taskId);
        }
    }

    /// <summary>
    /// Runs on an update of the daily task list. When the updated key maps to a JIANGHUQISHI task,
    /// it refreshes the lobby component's task red point, and it always detaches afterward, so each
    /// attach fires at most once.
    /// </summary>
    private void _dailyTaskUpdateCallBack(uint eventID, ViStreamUInt32 key, ReceiveDataTaskProperty node)
    {
        ReceiveDataTaskProperty property;
        Player.LocalPlayer.Property.DailyTaskPropertyList.TryGetValue(key, out property);
        if (property != null)
        {
            TaskStruct dailydesc = ViSealedDB<TaskStruct>.Data((int) property.TaskID);
            if (dailydesc != null && dailydesc.DetailType.Value == (uint)TaskDetailType.TASK_JIANGHUQISHI)
            {
                UIJiangHuLobbyMainComp jianghucomp = AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp;
                if (jianghucomp != null)
                {
                    jianghucomp.JustForTaskBtnRedPointTips();
                }
            }
        }
        RemoveEventListenerForDailyTaskInJiangHu();
    }

    private void AddEventListenerForDailyTaskInJiangHu()
    {
        // End() is called first so that repeated requests never leave the callback attached twice.
        _dailyTaskEventUpdateCallBack.End();
        Player.LocalPlayer.Property.DailyTaskPropertyList.UpdateArrayCallbackList.Attach(_dailyTaskEventUpdateCallBack, _dailyTaskUpdateCallBack);

    }

    private void RemoveEventListenerForDailyTaskInJiangHu()
    {
         _dailyTaskEventUpdateCallBack.End();
    }

	#endregion
}
#endregion
