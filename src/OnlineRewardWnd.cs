/*
 * Drives the online reward window. On setup it caches the view component, picks the current reward
 * entry, fills the reward grid and starts a per-frame countdown. The view's Update calls
 * ExecUpdateFunc every frame, and while mIsRunningForOnline is set it shows the remaining wait as
 * mm:ss on the get button. Once the wait has passed, RefreshBtnGetState enables the button and
 * hooks OnBtnGetClick, which sends the claim request and closes the window. AddReference must run
 * before AddEventListener, because the close handler is bound on the view that InitView caches.
 */
using System.Collections.Generic;

using UnityEngine;


public class OnlineRewardWnd : ViewController
{
    private OnlineRewardWndView mView = null;
    /// <summary>
    /// Reward entry being shown and timed; it is set once in InitView and read by both time checks.
    /// </summary>
    private OnlineRewardStruct mItem;
    #region 构造
    //构造函数
    public OnlineRewardWnd(WndModuleDefine.WNDMODULE model,
                           string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }


    #endregion

    #region   override
    public override void AddReference()
    {
        base.AddReference();
        InitView();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(mView.BtnClose).onClick = OnBtnCloseClick;
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }


    #endregion


    #region Function



    private void OnBtnCloseClick(GameObject go)
    {
        GetParent().Back();
    }
    private void InitView()
    {
        //缓存View数据
        mView = WndRootGameobject.GetComponent<OnlineRewardWndView>();
        List<OnlineRewardStruct> mDatas = ViSealedDB<OnlineRewardStruct>.Datas;
        var reward_id = Player.LocalPlayer.Property.NowOnlineID.Value;

#region GM 服务器让设个当前正在领取的奖励
        OnlineRewardStruct data;
        // A nonzero NowOnlineID selects that entry; zero falls back to a fixed table row.
        if (reward_id != 0)
        {
            data = ViSealedDB<OnlineRewardStruct>.GetData(reward_id); 
        }
        else
        {
            data = mDatas[1];//数据库中第二个开始读起。第一个是楔子剧情里的没用
        }
#endregion
        mItem = data;
        var list = UICommonItemHeadComponent.createItemList(mView.RewardGrid.transform, data.RewardItems, true, false);
        int count = list.Count;
        // With more than four items, each one gets a UIDragScrollView bound to the window's scroll
        // view, so dragging on an item scrolls the grid; with four or fewer they are only scaled
        // and shown.
        if (count > 4)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject gameObj = list[i];
                UIDragScrollView dragComeponet = gameObj.GetComponent<UIDragScrollView>();
                gameObj.transform.localScale = Vector3.one;
                gameObj.SetActive(true);
                if (dragComeponet == null)
                {
                    dragComeponet = gameObj.AddComponent<UIDragScrollView>();
                }
                dragComeponet.scrollView = mView.ScrollView;
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                GameObject gameObj = list[i];
                gameObj.transform.localScale = Vector3.one;
                gameObj.SetActive(true);
            }
        }
        

        // The button state is set once here, then the flag and the view callback start the
        // per-frame countdown.
        RefreshBtnGetState();
        mIsRunningForOnline = true;
        mView.StartCd(ExecUpdateFunc);
    }

    public void RefreshBtnGetState()
    {
        var mdata = mItem;
        // Both timestamps are divided by 100 and the difference is compared with FreeNeedTime
        // times 60, so the button becomes claimable only when strictly more than that amount has
        // passed since the last claim.
        int nowSceond = (int)(ViTimerInstance.ServerTime / 100UL);
        int lastSceond = (int)(Player.LocalPlayer.Property.LastOnLineRewardTime.Value / 100 );
        int last = nowSceond - lastSceond;
        if (last > mdata.FreeNeedTime * 60)
        {
            UIEventListener.Get(mView.BtnGet.gameObject).onClick = OnBtnGetClick;
            mView.LblBtnGet.text =  ActivityHelper.GetStrFromUITextStruct(424);
            ActivityHelper.SetUIButtonStateFor146(mView.BtnGet, true);
        }
        else
        {
            // Clearing onClick stops clicks while the button shows its disabled state.
            UIEventListener.Get(mView.BtnGet.gameObject).onClick = null;
			ActivityHelper.SetUIButtonStateFor146(mView.BtnGet, false);

        }
    }

    private void OnBtnGetClick(GameObject go)
    {
        // The waiting window opens before the claim request is sent, and this window then closes
        // without waiting for a reply.
        UIWaitingResponseWnd.OpenResponseWnd(1.0f, false, string.Empty);
        PlayerCellInvoker.PlayerRequestReceiveOnlineReward(Player.LocalPlayer);
        OnBtnCloseClick(null);
    }

    public delegate void ExecUpdate();
    bool mIsRunningForOnline;
    /// <summary>
    /// Runs each frame from the view's Update. It returns early while the view or its label is
    /// missing, and does nothing once the countdown has stopped.
    /// </summary>
    public void ExecUpdateFunc()
    {
        if (mView == null || null == mView.LblBtnGet)
            return;
        if (mIsRunningForOnline)
        {
            var mdata = mItem;
            int nowSceond = (int)(ViTimerInstance.ServerTime / 100UL);
            int lastSceond = (int)(Player.LocalPlayer.Property.LastOnLineRewardTime.Value / 100 );
            int last = nowSceond - lastSceond;

            // Example: FreeNeedTime 10 gives a limit of 600; with 475 elapsed the remainder is
            // 125, so min is 2, sce is 5 and the label reads 02:05.
            if (last > mdata.FreeNeedTime*60)
            {
                mIsRunningForOnline = false;
                OnlineRewardOverdue();
            }
            else
            {
                int min = (mdata.FreeNeedTime * 60 - last) / 60;
                int sce = (mdata.FreeNeedTime * 60 - last) % 60;
                string timeText = min.ToString("d2") + ":" + sce.ToString("d2");
                // The label is written only when the text changes, not on every frame.
                if (mView.LblBtnGet.text != timeText)
                {
                    mView.LblBtnGet.text = timeText;
                }
            }
        }
    }

    /// <summary>
    /// Stops the countdown and refreshes the button once; because this runs only after the limit
    /// was passed, the refresh enables claiming.
    /// </summary>
    private void OnlineRewardOverdue()
    {
        mIsRunningForOnline = false;
        RefreshBtnGetState();
    }
    #endregion
}
