/*
 * Runs the seven-day activity window as a thin shell around SevenDaysActivityWndComp. It binds the
 * view, creates or reuses the tab component, and registers that component as a sub-panel. It adds
 * itself to the shared bottom bar on Open and Show and removes itself on Close. While listeners
 * are attached, server-driven changes to the player's seven-target and half-price property arrays
 * arrive through the ViAsynCallback fields. These changes either refresh the whole component or
 * update only the affected tab and right-hand panel. DeleteEventListener ends all three callbacks.
 */
using UnityEngine;

public class SevenDaysActivityWnd : ViewController
{
    private SevenDaysActivityWndComp mComp;
    private SevenDaysActivityWndView mView;
	/// <summary>
	/// Each ViAsynCallback is a subscription handle: End detaches it from whatever list it was
	/// attached to, so one handle never stays subscribed twice.
	/// </summary>
	private ViAsynCallback<ViStreamUInt32, ReceiveDataSevenTargetProperty> _sevenTargetCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataSevenTargetProperty>();
    private ViAsynCallback<ViStreamUInt32, ReceiveDataDailyRewardProperty> _dailyRewardCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataDailyRewardProperty>();
    private ViAsynCallback<ViStreamUInt32, ReceiveDataHalfRewardProperty> _halfRewardCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataHalfRewardProperty>();

    public SevenDaysActivityWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    public SevenDaysActivityWndComp Comp
    {
        get { return mComp; }
    }

    #region For Local Push UP
    //刷新 半价 的改变数字
    public void RefreshHalfRewardNum (int num)
    {
        // The view and its right-hand half-price panel only exist after AddReference, so calls
        // made before the window is built are ignored.
        if (mView != null && mView.RightComp != null && mView.RightComp.HalfRewardComp != null)
        {
            mView.RightComp.HalfRewardComp.RefreshHalfRewardNum(num);
        }
    }

    #endregion

    public override void AddReference()
    {
        base.AddReference();

        mView = WndRootGameobject.GetComponent<SevenDaysActivityWndView>();
        // The component is reused if the prefab already carries one, and added at runtime
        // otherwise. Either way it gets the view before Refresh(true) selects the first tab.
        mComp = mView.Anchors.GetComponent<SevenDaysActivityWndComp>();
        if (mComp == null)
        {
            mComp = mView.Anchors.AddComponent<SevenDaysActivityWndComp>();
        }
        mComp.mView = mView;
        mComp.Refresh(true);
        // Registering the component as a sub-panel happens after its first Refresh, so it is
        // already filled when the base class manages it.
        AddSubPanel(mComp);
    }

    public void RefreshData()
    {
        //不显示界面
        if(mComp == null)
        {
            // mComp is set only in AddReference, so this call does nothing until the window has
            // been built.
            return;
        }
        //刷新
        mComp.Refresh(false);
    }

    public override void Open()
    {
        base.Open();
        // Both Open and Show register with the bottom bar, passing the back handler and 1299, so
        // the bar is present whether the window is newly opened or shown again.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, OnBtnBackClick, 1299);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, OnBtnBackClick, 1299);
        base.Show();
    }

    private void OnBtnBackClick()
    {
        GetParent().Back();
    }

    public override void Close()
    {
        // The bottom bar entry and the right-hand panel are cleared before base.Close runs, while
        // mView is still usable.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        if (mView != null && mView.RightComp != null)
        {
            mView.RightComp.Clear();
        }
        base.Close();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Only the seven-target list is null-checked, but the half-price subscription is attached
        // inside the same block. Each End before Attach drops any earlier subscription, so adding
        // listeners again does not double them.
        if (Player.LocalPlayer.Property.SevenTargetPropertyList != null)
        {
            //监听数据
            _sevenTargetCallback.End();
            Player.LocalPlayer.Property.SevenTargetPropertyList.UpdateArrayCallbackList.Attach(_sevenTargetCallback, OnSevenTargetCallback);
            _halfRewardCallback.End();
            Player.LocalPlayer.Property.HalfRewardPropertyList.UpdateArrayCallbackList.Attach(_halfRewardCallback, OnHalfRewardCallback);
            _dailyRewardCallback.End();
        }
    }

    private void OnHalfRewardCallback(uint eventID, ViStreamUInt32 key, ReceiveDataHalfRewardProperty node)
    {
        // Guards against events that arrive after the view is torn down or that carry no node.
        if (this == null || WndRootGameobject == null || mView == null || node == null)
        {
            return;
        }

        HalfRewardStruct half_reward_item = ViSealedDB<HalfRewardStruct>.GetData((int)key);
        if (half_reward_item == null)
        {
            return;
        }

        // eventID carries a ViDataArrayOperator value. Every change except Remove closes the
        // waiting-for-response overlay and refreshes the component while keeping its current tab.
        switch ((ViDataArrayOperator)eventID)
        {
            case ViDataArrayOperator.Add:
            case ViDataArrayOperator.Update:
            case ViDataArrayOperator.Put:
            case ViDataArrayOperator.Resize:
            case ViDataArrayOperator.Reset:
                UIWaitingResponseWnd.CloseResponseWnd();
                mComp.Refresh(false);
                break;
            // A removed half-price entry leaves the display unchanged.
            case ViDataArrayOperator.Remove:
                break;
            default:
                break;
        }
    }

    private void OnDailyRewardCallback(uint eventID, ViStreamUInt32 key, ReceiveDataDailyRewardProperty node)
    {
        if (this == null || WndRootGameobject == null || mView == null || node == null)
        {
            return;
        }

        DailyRewardStruct daily_reward_item = ViSealedDB<DailyRewardStruct>.GetData((int)key);
        if (daily_reward_item == null)
        {
            return;
        }

        switch ((ViDataArrayOperator)eventID)
        {
            case ViDataArrayOperator.Add:
            case ViDataArrayOperator.Update:
            case ViDataArrayOperator.Put:
            case ViDataArrayOperator.Resize:
            case ViDataArrayOperator.Reset:
                UIWaitingResponseWnd.CloseResponseWnd();
                mComp.Refresh(false);
                break;
            // For a removed daily-reward entry, only the matching tab's red dot is recomputed
            // instead of the whole tab list.
            case ViDataArrayOperator.Remove:
                UIWaitingResponseWnd.CloseResponseWnd();
                mComp.RefreshSpecifyViewForDailyReward(daily_reward_item);
                break;
            default:
                break;
        }
    }

    private void OnSevenTargetCallback(uint eventID, ViStreamUInt32 key, ReceiveDataSevenTargetProperty node)
    {
        if (this == null || WndRootGameobject == null || mView == null || node == null)
        {
            return;
        }

        switch ((ViDataArrayOperator)eventID)
        {
            case ViDataArrayOperator.Add:
            case ViDataArrayOperator.Update:
            case ViDataArrayOperator.Put:
            case ViDataArrayOperator.Resize:
            case ViDataArrayOperator.Reset:
                UIWaitingResponseWnd.CloseResponseWnd();
                mComp.Refresh(false);
                break;
            case ViDataArrayOperator.Remove:
                // Target IDs up to mAchievementMax belong to the achievement view. Higher IDs are
                // day targets, so their detail view and their tab's red dot are refreshed instead.
                int interception_num = ActivityManager.Instance.mAchievementMax;
                SevenTargetStruct temp_item = ActivityHelper.GetSevenTargetStructByID((int)node.TargetID.Value);
                if(temp_item != null)
                {
                    if(temp_item.ID <= interception_num)
                    {
                        mView.RightComp.RefreshAchievementView();
                    }
                    else
                    {
                        mView.RightComp.RefreshSpecifyViewForSevenTarget(temp_item);
                        mComp.RefreshSpecifyViewForSevenTarget(temp_item);
                    }
                }
                break;
            default:
                break;
        }
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // All three handles are ended here, including any that were never attached.
        if (_sevenTargetCallback != null)
        {
            _sevenTargetCallback.End();
        }

        if (_halfRewardCallback != null)
        {
            _halfRewardCallback.End();
        }

        if (_dailyRewardCallback != null)
        {
            _dailyRewardCallback.End();
        }
    }
}
