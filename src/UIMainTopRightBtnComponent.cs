/*
 * Keeps the main window's top-right activity buttons in sync with the game's activity managers.
 * `init` attaches a helper component to each button, sets each button's starting visibility and
 * sends the first data requests. Most show/hide requests go through a `Refresh*Item` method. That
 * method starts a coroutine that waits one frame, toggles one button, makes the second grid skip
 * inactive children and re-lays out both grids. `updateTipView` polls the managers to set button
 * visibility and red-dot "Tip" children. `AddEventListener` wires the click handlers, which open
 * windows or request data first. All state is reached through
 * `AllWndInstance.Instance.MainWndInstance.Comp`, so that window's component must exist before any
 * of these methods run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMainTopRightBtnComponent : MonoBehaviour 
{
	/// <summary>
	/// Reusable buffer that `LoadScoreData` clears and refills on each `CheckIsTodayScoreShowPoint`
	/// call, so its contents always reflect the last check.
	/// </summary>
	public List<WulinScoreRewardStruct> scoreRewardList = new List<WulinScoreRewardStruct>();

	/// <summary>
	/// Text lines for the double-reward preview popup, rebuilt on each click that finds advance
	/// notices and then handed to the rule view window.
	/// </summary>
	private List<string> doubleAdavanceList = new List<string>();

    /// <summary>
    /// Buttons that start hidden are shown later by `updateTipView` or the `Update*` methods.
    /// Calling `init` again is harmless, because every helper component is looked up before it is
    /// added.
    /// </summary>
    public void init()
    {
        //第一次充值按钮初始化 显示状态
        AllWndInstance.Instance.MainWndInstance.Comp.FirstChargeBtn.SetActive(AllWndInstance.Instance.UIFirstChargeWndInstance.showMainUIButton());
        // The ranking button is hidden here and only shown when `UpdateWulinMasterBtn` finds or
        // waits for the valid period.
        AllWndInstance.Instance.MainWndInstance.Comp.WuLinRankBtn.gameObject.SetActive(false);

        //添加标签 对象
        {
            //幸运转盘
            UIMainTurntableBtnComponent comp = AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.GetComponent<UIMainTurntableBtnComponent>();
            // Get-or-add keeps exactly one helper component on the button even if `init` runs more
            // than once.
            if (comp == null) comp = AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.AddComponent<UIMainTurntableBtnComponent>();

            //双倍奖励
            UIMainDoubleRewardBtnComponent doubleComp = AllWndInstance.Instance.MainWndInstance.Comp.DoubleActivityBtn.GetComponent<UIMainDoubleRewardBtnComponent>();
            if (doubleComp == null) doubleComp = AllWndInstance.Instance.MainWndInstance.Comp.DoubleActivityBtn.AddComponent<UIMainDoubleRewardBtnComponent>();

            //开服冲榜
            UIMainRankActivityBtnComponent rankComp=  AllWndInstance.Instance.MainWndInstance.Comp.KaiFuRankBtn.GetComponent<UIMainRankActivityBtnComponent>();
            if (rankComp == null) rankComp=  AllWndInstance.Instance.MainWndInstance.Comp.KaiFuRankBtn.AddComponent<UIMainRankActivityBtnComponent>();

            //限时礼包
            UIMainActivityTimeLimitRechargeBtnComponent limitComp = AllWndInstance.Instance.MainWndInstance.Comp.TimeLimitRechargeBtn.GetComponent<UIMainActivityTimeLimitRechargeBtnComponent>();
            if (limitComp == null)limitComp = AllWndInstance.Instance.MainWndInstance.Comp.TimeLimitRechargeBtn.AddComponent<UIMainActivityTimeLimitRechargeBtnComponent>();
            // Hides the time-limit button one frame later; `updateTipView` decides later whether
            // it should be visible.
            RefreshTimeLimitRechargeBtnActivityItem(false);
            TimeLimitRechargeManger.Instance.InitLevelLimitConfigNeedRequest();
        }

        // Runs at once rather than through a coroutine, so the compensate button and the second
        // grid update in this frame.
        RefreshCompensateRewardBtnHandle();

        // 新增活动按钮控件
        UIMainActivityDiscountStoreComponent storeComp = AllWndInstance.Instance.MainWndInstance.Comp.ActivityDiscountStoreBtn.GetComponent<UIMainActivityDiscountStoreComponent>();
        if (storeComp == null)storeComp = AllWndInstance.Instance.MainWndInstance.Comp.ActivityDiscountStoreBtn.AddComponent<UIMainActivityDiscountStoreComponent>();
        // The discount store button starts hidden before the shop data request below goes out.
        RefreshDiscountStoreBtnActivityItem(false);
        AllWndInstance.Instance.DiscountStoreWndInstance.RequestRechargeShopData();

        AllWndInstance.Instance.MainWndInstance.Comp.CornucopiaBtnObj.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.GetData(60000).Name;
        // The button counts as active either while the activity is open or in the period after it
        // ends that the window checks with `IsOutEndTimeAndInClearRankTime`.
        bool cornopiaActivity = AllWndInstance.Instance.UICornucopiaWndInstance.IsOpenTheActivity() || AllWndInstance.Instance.UICornucopiaWndInstance.IsOutEndTimeAndInClearRankTime();
        RefreshCornucopiaBtnActivityItem(cornopiaActivity);
    }

    #region 补偿奖励
    //补偿奖励按钮
    public void RefreshCompensateRewardBtnHandle()
    {
        // The button is visible exactly when the property is positive, so a value of 0 or below
        // hides it.
        bool bNowCompensateReceived = Player.LocalPlayer.Property.IsCompensateReceived > 0;
        AllWndInstance.Instance.MainWndInstance.Comp.CompensateRewardBtn.SetActive(bNowCompensateReceived);
        UILabel label = AllWndInstance.Instance.MainWndInstance.Comp.CompensateRewardBtn.transform.Find("Label").GetComponent<UILabel>();
        label.text = ViSealedDB<UITextStruct>.GetData(53011).Name;

        //刷新右上角按钮位置
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            // With `hideInactive` set, `Reposition` leaves hidden buttons out of the layout
            // instead of keeping gaps for them.
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.Reposition();
        }
    }
    #endregion

    #region 世界Boss
    /// <summary>
    /// `StartCoroutine` cannot run on an inactive object, so a call made while this object is
    /// inactive is dropped and not queued; the caller has to repeat it later.
    /// </summary>
    public void RefreshWorldBossChanglleItem(bool needShow)
    {
        if (gameObject != null && gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayWorldBossHandle(needShow));
        }
    }

    /// <summary>
    /// Every `Delay*Handle` coroutine follows this shape: wait one frame, toggle the button if it
    /// exists, set `hideInactive` on the second grid when present, then `Reposition`.
    /// </summary>
    IEnumerator DelayWorldBossHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        GameObject theBtnObj = AllWndInstance.Instance.MainWndInstance.Comp.WorldBossBtnObj;
        if (theBtnObj != null)
        {
            theBtnObj.SetActive(needShow);
        }
        if(AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        // Without this call the grids keep their old layout and leave a hole or an overlap where
        // the button changed.
        Reposition();
    }
    #endregion

    #region 幸运转盘

	public void RefreshTurntableItem(bool needShow)
	{
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(DelayTurntableHandle(needShow));
		}
	}
	
	/// <summary>
	/// Unlike most handlers, this one does not set `hideInactive`, so it relies on that flag having
	/// been set elsewhere.
	/// </summary>
	IEnumerator DelayTurntableHandle(bool needShow) 
	{
		yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
		if (AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn != null) {
			AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.SetActive(needShow);
		}
		Reposition();
	}
	#endregion

    #region 双倍奖励
    /// <summary>
    /// Called from `UpdateDoubleRewardBtn` only when the wanted state differs from the button's
    /// current state.
    /// </summary>
    public void RefreshDoubleActivityItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayDoubleActivityHandle(needShow));
        }
    }

    IEnumerator DelayDoubleActivityHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.DoubleActivityBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.DoubleActivityBtn.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion

    #region 限时礼包
    /// <summary>
    /// Used by both `init` (hide) and `updateTipView` (the state that `TimeLimitRechargeManger`
    /// reports).
    /// </summary>
    public void RefreshTimeLimitRechargeBtnActivityItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayTimeLimitRechargeBtnActivityHandle(needShow));
        }
    }

    IEnumerator DelayTimeLimitRechargeBtnActivityHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.TimeLimitRechargeBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TimeLimitRechargeBtn.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion

    #region 开服冲榜
    /// <summary>
    /// `updateTipView` calls this only when the kai-fu button's active state has to change.
    /// </summary>
    public void RefreshRankActivityItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayRankActivityHandle(needShow));
        }
    }

    IEnumerator DelayRankActivityHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.KaiFuRankBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.KaiFuRankBtn.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion

    #region 武林令排榜
    /// <summary>
    /// Reached through `ShowWuLinBtn` and `HideWuLinBtn`, which `UpdateWulinMasterBtn` runs
    /// directly or by timed `Invoke`.
    /// </summary>
    public void RefreshWulinMasterItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayWulinMasterHandle(needShow));
        }
    }

    /// <summary>
    /// This handler skips `hideInactive` and relies on the flag set by other paths before
    /// `Reposition` runs.
    /// </summary>
    IEnumerator DelayWulinMasterHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.WuLinRankBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.WuLinRankBtn.SetActive(needShow);
        }
        Reposition();
    }
    #endregion

    #region  即至豪礼 外部调用用下面方法  里面会设置错误的时间
    /// <summary>
    /// Toggles the same `TimeLimitRechargeBtn` with the same steps as
    /// `RefreshTimeLimitRechargeBtnActivityItem`; `updateTipView` goes through that other method.
    /// </summary>
    public void RefreshTimeLimitRechargeActivityItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayTimeLimitRechargeActivityHandle(needShow));
        }
    }

    IEnumerator DelayTimeLimitRechargeActivityHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.TimeLimitRechargeBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TimeLimitRechargeBtn.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion

    #region 登陆送礼活动
    /// <summary>
    /// `updateTipView` calls this only when the login-compensate button's active state must change.
    /// </summary>
    public void RefreshLoginCompensateItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayLoginCompensateHandle(needShow));
        }
    }

    IEnumerator DelayLoginCompensateHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.LoginCompensateBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.LoginCompensateBtn.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion

    #region 活动折扣商店
    /// <summary>
    /// Hides the button during `init` before the shop data has been requested.
    /// </summary>
    public void RefreshDiscountStoreBtnActivityItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayDiscountStoreBtnActivityHandle(needShow));
        }
    }

    IEnumerator DelayDiscountStoreBtnActivityHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.ActivityDiscountStoreBtn != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.ActivityDiscountStoreBtn.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion
    #region 富豪送礼
    /// <summary>
    /// Called from both `init` and `updateTipView` with the same open-or-ranking-period test.
    /// </summary>
    public void RefreshCornucopiaBtnActivityItem(bool needShow)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayCornucopiaBtnActivityHandle(needShow));
        }
    }

    IEnumerator DelayCornucopiaBtnActivityHandle(bool needShow)
    {
        yield return 1;//等UIGrid将所有对象退入激活态后，再关闭渠道区。（ 防止因UIGrid的自动激活功能而显示出来）
        if (AllWndInstance.Instance.MainWndInstance.Comp.CornucopiaBtnObj != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.CornucopiaBtnObj.SetActive(needShow);
        }
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.hideInactive = true;
        }
        Reposition();
    }
    #endregion

    #region 奇遇
    /// <summary>
    /// Sends the task request only when the player has no current task id and a nonzero point
    /// value. For example, QiYuID 0 and QiYuPoint 3 send the request, while QiYuID 5 or QiYuPoint 0
    /// return early.
    /// </summary>
    void CheckRequestQiYuInfo()
    {
        if(Player.LocalPlayer.Property.QiYuID != 0 || Player.LocalPlayer.Property.QiYuPoint == 0)
        {
            return;
        }
        HayDebug.LogError("PlayerReqQiYuTask");
        PlayerCellInvoker.PlayerReqQiYuTask(Player.LocalPlayer);
    }
	#endregion

    #region 武林令
    /// <summary>
    /// Waits `time` seconds of scaled time, then activates the button directly, without
    /// `Reposition` and without the one-frame grid delay.
    /// </summary>
    IEnumerator ShowWunLinMaster(float time)
    {
        yield return new WaitForSeconds(time);
        AllWndInstance.Instance.MainWndInstance.Comp.WuLinRankBtn.SetActive(true);
        yield return null;
    }
    #endregion

    /// <summary>
    /// The first grid is laid out at once through `repositionNow` plus an immediate `Reposition`,
    /// and is assumed to exist. The second grid is optional and null-checked.
    /// </summary>
    public void Reposition()
    {
        AllWndInstance.Instance.MainWndInstance.Comp.TopRightFirstGrid.repositionNow = true;
        AllWndInstance.Instance.MainWndInstance.Comp.TopRightFirstGrid.Reposition();
        if (AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid != null)AllWndInstance.Instance.MainWndInstance.Comp.TopRightSecondGrid.Reposition();
    }

    //是否显示角标状态
	public void UpdateFirstChargeButtonShowState()
	{
        // The first-charge button's visibility comes straight from the first-charge window. Red
        // dots are refreshed before the layout pass so the grids see final states.
        AllWndInstance.Instance.MainWndInstance.Comp.FirstChargeBtn.SetActive(AllWndInstance.Instance.UIFirstChargeWndInstance.showMainUIButton());
        updateTipView();
        Reposition();
	}

    //是否加入响应的红点状态
    public void updateTipView()
    {
        // Besides setting red dots, each call sends the ranking and double-reward requests again,
        // so calling this often means more requests.
        UpdateActivityButtonTipView(ActivityManager.Instance.CheckAllTipState());
        AllWndInstance.Instance.MainWndInstance.Comp.QianDaoBtn.transform.Find("Tip").gameObject.SetActive(QianDaoEnabled());
        //能否领取首冲奖励
        AllWndInstance.Instance.MainWndInstance.Comp.FirstChargeBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.UIFirstChargeWndInstance.CanCollectReward());
        
		AllWndInstance.Instance.WuLinRankWndInstance.RequestWuLinMasterStartInfo();
        DoubleActivityManger.Instance.RequestDoubleReward();


		//开服冲榜
        {
			// Refresh is only called when the wanted state differs from `activeInHierarchy`. This
			// avoids starting a coroutine and a re-layout when nothing changes.
			bool needShow = RankActivityManger.Instance.HasRankActivity();
			if (needShow)
			{
				if (!AllWndInstance.Instance.MainWndInstance.Comp.KaiFuRankBtn.activeInHierarchy){
					RefreshRankActivityItem(needShow);
				}
			}
			else
			{
				if (AllWndInstance.Instance.MainWndInstance.Comp.KaiFuRankBtn.activeInHierarchy)
				{
					RefreshRankActivityItem(needShow);
				}
			}
		}

        {//即至豪礼 外部调用用下面方法  里面会设置错误的时间
            // Unlike the neighbouring sections, this one refreshes on every call, even when the
            // state is unchanged.
            bool needShow = TimeLimitRechargeManger.Instance.IsNeedShowExternalCall();
            RefreshTimeLimitRechargeBtnActivityItem(needShow);
        }

        //登陆补偿红点
        {
            bool needShow = LoginCompensateManger.Instance.IsHaveLoginCompensate();
            if (needShow)
            {
                if (!AllWndInstance.Instance.MainWndInstance.Comp.LoginCompensateBtn.activeInHierarchy)
                {
                    RefreshLoginCompensateItem(needShow);
                }
                // The login-compensate red dot is only updated while the button should be shown.
                UpdateLoginCompensateBtnTip();
            }
            else
            {
                if (AllWndInstance.Instance.MainWndInstance.Comp.LoginCompensateBtn.activeInHierarchy)
                {
                    RefreshLoginCompensateItem(needShow);
                }
            }
        }

        //商城红点   art需求，挪到主界面添加
        {
            // 获取折扣商店控件
            UIMainActivityDiscountStoreComponent storeComp = AllWndInstance.Instance.MainWndInstance.Comp.ActivityDiscountStoreBtn.GetComponent<UIMainActivityDiscountStoreComponent>();
            // Same get-or-add as in `init`, so this block works even if `init` has not attached
            // the component yet.
            if (storeComp == null)
			{
				storeComp = AllWndInstance.Instance.MainWndInstance.Comp.ActivityDiscountStoreBtn.AddComponent<UIMainActivityDiscountStoreComponent>();
			}

            // The red dot is only updated while the store button is visible in the hierarchy.
            if (storeComp.gameObject.activeInHierarchy == true)
            {
                bool isShowRedDot = AllWndInstance.Instance.DiscountStoreWndInstance.AllRedDotShow();
                storeComp.RedDodTipObj.SetActive(isShowRedDot);
            }
        }

        bool cornopiaActivity = AllWndInstance.Instance.UICornucopiaWndInstance.IsOpenTheActivity() || AllWndInstance.Instance.UICornucopiaWndInstance.IsOutEndTimeAndInClearRankTime();
        RefreshCornucopiaBtnActivityItem(cornopiaActivity);
        // The cornucopia red dot is only set when the activity check passes; otherwise the Tip
        // keeps its last state.
        if (cornopiaActivity)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.CornucopiaBtnObj.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.UICornucopiaWndInstance.RedRefresh());
        }
    }

    /// <summary>
    /// Also called by `ActivityManager.OnTipStateChanged` once `AddEventListener` subscribes it, so
    /// it must accept any bool at any time.
    /// </summary>
    public void UpdateActivityButtonTipView(bool bShow)
    {
        if (AllWndInstance.Instance.MainWndInstance.Comp.tipActivity != null)
        {
            NGUITools.SetActive(AllWndInstance.Instance.MainWndInstance.Comp.tipActivity, bShow);
        }
    }

    /// <summary>
    /// The turntable red dot updates at once, while the button's own visibility is decided half a
    /// second later in `delyShowTurntable`.
    /// </summary>
    public void UpdateTurntableBtnShow()
    {
        if (gameObject.activeInHierarchy && AllWndInstance.Instance.ActivityTurnTableWndInstance.IsCanEnterTurntable)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.tipTurntable.SetActive(AllWndInstance.Instance.ActivityTurnTableWndInstance.IsRemainTurntableNum());
            StartCoroutine(delyShowTurntable());
        }
    }

    private IEnumerator delyShowTurntable()
    {
        // Uses `WaitForSeconds`, so the wait follows scaled game time.
        yield return new WaitForSeconds(0.5f);
        bool isTurntableActive = AllWndInstance.Instance.ActivityTurnTableWndInstance.IsTurntableActivityOpen();
        if (isTurntableActive)
        {
            // The button is only toggled, and the grids only re-laid out, when the open state
            // differs from the current visibility.
            if (!AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.activeInHierarchy)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.SetActive(isTurntableActive);
                Reposition();
            }
        }
        else
        {
            if (AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.activeInHierarchy)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.TurntableBtn.SetActive(isTurntableActive);
                Reposition();
            }
        }
       
    }
    /// <summary>
    /// 领取签到红点提示
    /// </summary>
    /// <returns></returns>
    private bool QianDaoEnabled()
    {
        // An unfetched month box alone is enough to show the sign-in red dot; otherwise today's
        // sign-in entry is looked up.
        if (MonthSignBoxDAL.Instance.HasUnFetchedBox())
        {
            return true;
        }
        else
        {
            System.DateTime serverDateTime = ViTimerInstance.ServerDateTime();
            int days = 0;
            // In the same month as `FirstServerTime`, `days` counts days since that first day;
            // otherwise it counts from day 1. For example, first day 10 and today 15 gives 5,
            // while a later month on day 15 gives 14.
            if (AllWndInstance.Instance.MonthSignInWndInstance.FirstServerTime.Month == serverDateTime.Month)
            {
                days = serverDateTime.Day - AllWndInstance.Instance.MonthSignInWndInstance.FirstServerTime.Day;
            }
            else
            {
                days = serverDateTime.Day - 1;
            }

            // `index` is Year×10000 + Month×100 + 1, the key for day 1 of the current month.
            // `position` adds `days`, so the first-day-10, today-15 case looks up the key for day
            // 6.
            int index = serverDateTime.Year * 10000 + serverDateTime.Month * 100 + 1;
            int position = index + days;
            ViStreamUInt32 keyValue = new ViStreamUInt32((uint)position);
            ReceiveDataMonthSignProperty monthSignPropertyOuter = new ReceiveDataMonthSignProperty();
            // Because `out` requires `TryGetValue` to assign the variable, the instance created
            // above is always replaced. The null check then covers a lookup that yields no entry.
            Player.LocalPlayer.Property.MonthSignPropertyList.TryGetValue(keyValue, out monthSignPropertyOuter);
            // An entry that exists with `HaveReceived` equal to 0 means today's reward is still
            // unclaimed, so the red dot shows.
            if (monthSignPropertyOuter != null && monthSignPropertyOuter.HaveReceived.Value == 0)
            {
                return true;
            }
        }
        return false;
    }

    #region AddEventListener
    /// <summary>
    /// Returns without doing anything when the main window component is missing. `onClick` is
    /// assigned rather than added, so repeated calls replace handlers instead of stacking them.
    /// </summary>
    public void AddEventListener()
    {
		var comp = AllWndInstance.Instance.MainWndInstance.Comp;
		if (comp == null) return;
		
        UIEventListener.Get(comp.FirstChargeBtn).onClick = _FirstChargeBtnOnClick;
        UIEventListener.Get(comp.ActivityBtn).onClick = _ActivityBtnOnClick;
        UIEventListener.Get(comp.QianDaoBtn).onClick = _QianDaoBtnOnClick;
        UIEventListener.Get(comp.TurntableBtn).onClick = _TurntableBtnOnClick;
        UIEventListener.Get(comp.WuLinRankBtn).onClick = _WuLinBtnOnClick;
        UIEventListener.Get(comp.DoubleActivityBtn).onClick = DoubleActivityBtnOnClick;
        UIEventListener.Get(comp.KaiFuRankBtn).onClick = RankActivityBtnOnClick;
        UIEventListener.Get(comp.TimeLimitRechargeBtn).onClick = TimeLimitRechargeOnClick;
        UIEventListener.Get(comp.CompensateRewardBtn).onClick = CompensateRewardBtnOnClick;
        UIEventListener.Get(comp.LoginCompensateBtn).onClick = LoginCompensateRewardBtnOnClick;
        UIEventListener.Get(comp.ActivityDiscountStoreBtn).onClick = ActivityDiscountStoreBtnOnClick;
        UIEventListener.Get(comp.CornucopiaBtnObj).onClick = CornucopiaBtnOnClick;
		
		if (AllWndInstance.Instance.MainWndInstance.Comp.tipActivity != null)
		{
			// `+=` adds one subscription per call, so each `AddEventListener` call should be
			// balanced by a `RemoveEventListener` call.
			ActivityManager.Instance.OnTipStateChanged += UpdateActivityButtonTipView;
		}
		
		Reposition();
    }

    #endregion

    #region RemoveEventListener

    /// <summary>
    /// `OnLineRewardBtnComponent` is null-checked but `ApplanetBtnComponent` is not, so the latter
    /// must be set before this runs.
    /// </summary>
    public void RemoveEventListener()
    {
        removePropertyListener();

        if (AllWndInstance.Instance.MainWndInstance.Comp.OnLineRewardBtnComponent != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.OnLineRewardBtnComponent.RemoveEventListener();
        }
        AllWndInstance.Instance.MainWndInstance.Comp.ApplanetBtnComponent.RemoveEventListener();
        // In C#, removing a handler that was never added is a no-op, so this line also runs safely
        // when `tipActivity` was null at subscription.
        ActivityManager.Instance.OnTipStateChanged -= UpdateActivityButtonTipView;
    }

    #endregion

    #region 属性监听

    private void addPropertyListener()
    {
        removePropertyListener();
    }

    private void removePropertyListener()
    {
    }

    #endregion

    #region UI

    #region 事件
    private void _FirstChargeBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_FirstCharge, 0);
    }
    private void _QianDaoBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN, 1);
    }
    /// <summary>
    /// Same request as the kai-fu button, but with `IsRankButtonEnter` false, so the rank data
    /// handler can tell which button started it.
    /// </summary>
    private void _ActivityBtnOnClick(GameObject go)
    {
		RankActivityManger.Instance.IsRankButtonEnter = false;
		RankActivityManger.Instance.IsShowRankActivity = true;
		RankActivityManger.Instance.RequestActivityRankData();
    }
    private void _TurntableBtnOnClick(GameObject go)
    {
        // The turntable window only opens when `checkFunctionIsOpen` passes for the rank limit
        // type; otherwise the click is ignored here.
        bool canOpen = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_RANK, true);
        if (!canOpen)
            return;

        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Turntable,1);
    }

	private void _WuLinBtnOnClick(GameObject go)
    {
        // Inside the JiangHu space the jump is made relative to the lobby window instead of the
        // main window.
        ViewController vc = AllWndInstance.Instance.MainWndInstance;
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            vc = AllWndInstance.Instance.JiangHuLobbyMainWndInstance;
        }
        AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(55, vc, false);
	}

    #endregion
    #region 福利中心
    /// <summary>
    /// First finds the master type of the current day's detail ID, taking the first match and
    /// keeping 0 if none matches. It then collects every score reward of that type, with table
    /// order kept.
    /// </summary>
    public void LoadScoreData(ref List<global::WulinScoreRewardStruct> list)
    {
        list.Clear();
        int mastrType = 0;
        int id = (int)AllWndInstance.Instance.WuLinRankWndInstance.CurrentDayWulinDetailID;
        foreach (WulinMasterStruct itemStruct in ViSealedDB<WulinMasterStruct>.Datas)
        {
            if (null != itemStruct && itemStruct.ID == id)
            {
                mastrType = (int)itemStruct.WulinMasterType;
                break;
            }
        }
        foreach (WulinScoreRewardStruct itemStruct in ViSealedDB<WulinScoreRewardStruct>.Datas)
        {
            if (null != itemStruct && (int)itemStruct.WulinMasterType == mastrType)
            {
                list.Add(itemStruct);
            }
        }
    }

    /// <summary>
    /// Always returns false during the first valid day.
    /// </summary>
    public bool CheckIsTodayScoreShowPoint()
    {
        if (WuLinRankManger.Instance.IsFirstValidDaysTime())
        {
            return false;
        }
        this.LoadScoreData(ref scoreRewardList);
        int state = -1;
        bool bShowPoint = false;
        if (null != scoreRewardList)
        {
            for (int i = 0; i < scoreRewardList.Count; i++)
            {
                int score = scoreRewardList[i].WulinScore;
                ReceiveDataUInt8Property rurbp;
                ViStreamUInt32 keyValue = new ViStreamUInt32((uint)scoreRewardList[i].ID);
                Player.LocalPlayer.Property.WulinMasterScoreRewardList.TryGetValue(keyValue, out rurbp);
                if (rurbp == null)
                {
                    // A missing entry is given state 99 so it is treated like state 0, as an
                    // unclaimed reward.
                    state = 99;
                }
                else
                {
                    state = (int)rurbp.Value;
                }
                // Returns true at the first unclaimed reward whose score the player has reached.
                // For example, with rewards at 100 and 200 and a player score of 150, an unclaimed
                // 100 gives true. If the 100 reward has state 1 and the 200 is unclaimed, the
                // result is false.
                if (state == 99 || state == 0)
                {
                    if (Player.LocalPlayer.Property.WulinDetailScore.Value >= score)
                    {
                        bShowPoint = true;
                        break;
                    }
                    else
                    {
                        bShowPoint = false;
                    }
                }
                else
                {
                    bShowPoint = false;
                }
            }
        }
        return bShowPoint;
    }

    private void WulinMasterPoint()
    {
        PlayerCellInvoker.PlayerRequestWulinDetailID(Player.LocalPlayer);
    }

    /// <summary>
    /// Sets the ranking button's red dot from the score check; this call re-reads the reward table
    /// each time.
    /// </summary>
    public void UpdateWulinMasterPoint()
    {
        bool needShow = CheckIsTodayScoreShowPoint();
        AllWndInstance.Instance.MainWndInstance.Comp.WuLinRankBtn.transform.Find("Tip").gameObject.SetActive(needShow);
    }
    #endregion

    #region 双倍奖励
    private void DoubleActivityBtnOnClick(GameObject go)
    {
        // The manager is captured here so the welfare delegate can read it when it runs later.
        DoubleActivityManger DAMgr= DoubleActivityManger.Instance;
        //当双倍奖励被点击后，这个活动提示消失
        go.transform.Find("Tip").gameObject.SetActive(false);
        
        //没有时间内双倍活动 就打开提示预告窗口
        if (DoubleActivityManger.Instance.hasDoubleRewardActivity() == false)
        {   
            // The preview popup opens only when there is no active double reward and at least one
            // advance notice; otherwise the click falls through to the welfare window.
            List<DoubleRewardProperty> advanceShowList = DoubleActivityManger.Instance.AdvanceNoticeDoubleInfoList;
            if (advanceShowList.Count > 0)
            {
                this.doubleAdavanceList.Clear();
                for (int i = 0; i < advanceShowList.Count; i++)
                {
                    DoubleRewardProperty prop = advanceShowList[i];
                    // Each entry is three lines: the header text from the text table, the activity
                    // note, and the formatted start-to-end time.
                    string s = ViSealedDB<UITextStruct>.GetData(449).Name + '\n' + prop.DoubleNote + '\n' + DoubleActivityManger.Instance.getTheTime(prop.StartTime, prop.EndTime);   
                    this.doubleAdavanceList.Add(s);
                }
                // The rule view is popped before its data is set, so
                // `SetDataForDoubleActivityAdvance` runs on the opened window.
                AllWndInstance.Instance.MainWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
                AllWndInstance.Instance.RuleViewWndInstance.SetDataForDoubleActivityAdvance(this.doubleAdavanceList);
                return;
            }
        }
        
        AllWndInstance.Instance.ActivityWelfareInstance.SetGoToNeedActivityDele
        (
            delegate()
            {
                UIActivityWelfareComponent activityWelfareComp = AllWndInstance.Instance.ActivityWelfareInstance.Comp;
                if (activityWelfareComp != null)
                {
                    // When it runs, the delegate switches the welfare window to the tab for the
                    // first entry of `DoubleInfoList`.
                    OperatorActionType type = DAMgr.GetActionType(DAMgr.DoubleInfoList[0].DoubleType);
                    activityWelfareComp.switchTab(type);
                }
            }
        );
        // The first-enter flag is cleared before the welfare window opens.
        DoubleActivityManger.Instance.IsFristEnterGame = false;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ActivityWelfare, 1);
    }
    #endregion

    #region 即至豪礼
    private void TimeLimitRechargeOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, 1);
    }
    #endregion

    #region 折扣商店
    private void ActivityDiscountStoreBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_DISCOUNT_STORE, 1);
    }
    #endregion

    #region 补偿领取
    private void CompensateRewardBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ENCOURAGE_REWARD);
    }
    #endregion

    #region 聚宝盆
    /// <summary>
    /// After the activity ends but while `IsOutEndTimeAndInClearRankTime` holds, the registered
    /// callback opens the rank window after a rank request. In every other case the callback opens
    /// the main cornucopia window after a data request.
    /// </summary>
    private void CornucopiaBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.UICornucopiaWndInstance.IsOpenTheActivity()
            && AllWndInstance.Instance.UICornucopiaWndInstance.IsOutEndTimeAndInClearRankTime())
        {
            // The callback is registered before the request is sent, so it is in place whenever
            // the response triggers it.
            AllWndInstance.Instance.UICornucopiaWndInstance.SetCornucopiaCallBack(delegate ()
            {
                AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_CORNUCOPIA_RANK, 1);
            });
            AllWndInstance.Instance.UICornucopiaWndInstance.RequestCornucopiaRank();
        }
        else
        {
            AllWndInstance.Instance.UICornucopiaWndInstance.SetCornucopiaCallBack(delegate ()
            {
                AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_CORNUCOPIA, 1);
            });
            AllWndInstance.Instance.UICornucopiaWndInstance.RequestCornucopiaData();
        }
    }
    #endregion

    #region 登陆送礼
    private void LoginCompensateRewardBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_LOGIN_COMPENSATE, 1);
    }
    #endregion

    #region 开服冲榜
    private void RankActivityBtnOnClick(GameObject go)
    {
        //当开服冲榜被点击后，这个提示图标应该消失
        go.transform.Find("Tip").gameObject.SetActive(false);
		// Marks the rank request as coming from the kai-fu button, unlike `_ActivityBtnOnClick`,
		// and also clears the first-enter flag.
		RankActivityManger.Instance.IsRankButtonEnter = true;
		RankActivityManger.Instance.IsShowRankActivity = true;
		RankActivityManger.Instance.RequestActivityRankData();
		RankActivityManger.Instance.IsFristEnterGame = false;
    }


    #endregion
	#region 武林令
    /// <summary>
    /// Inside the valid period the button is shown and its red dot refreshed; outside it the button
    /// is hidden and a show is scheduled. `Invoke` delays are in seconds, and `CancelInvoke` first
    /// keeps at most one pending call of each kind.
    /// </summary>
    public void UpdateWulinMasterBtn()
    {
        if (WuLinRankManger.Instance.IsInValidDaysTime())
        {
            ShowWuLinBtn();
            UpdateWulinMasterPoint();
            // A hide is only scheduled when `LastStartTime` is nonzero, so with 0 the button stays
            // shown until the next update call.
            if (WuLinRankManger.Instance.LastStartTime != 0)
			{
                CancelInvoke("HideWuLinBtn");
                Invoke("HideWuLinBtn", WuLinRankManger.Instance.EndWulinMasterTime);

                HayDebug.LogError("&&&&&EndWulinMasterTime" + WuLinRankManger.Instance.EndWulinMasterTime);
            }
        }
        else
        {
            HideWuLinBtn();
            CancelInvoke("ShowWuLinBtn");
            Invoke("ShowWuLinBtn", WuLinRankManger.Instance.StartWulinMasterTime);

            HayDebug.LogError("&&&&&StartWulinMasterTime" + WuLinRankManger.Instance.StartWulinMasterTime);
        }
    }

    /// <summary>
    /// Called by name through `Invoke` and `CancelInvoke`, so renaming this method silently breaks
    /// the scheduled show.
    /// </summary>
    private void ShowWuLinBtn()
    {
        RefreshWulinMasterItem(true);
    }

    /// <summary>
    /// Also called by name through `Invoke` and `CancelInvoke`, so its name must match those
    /// strings.
    /// </summary>
    private void HideWuLinBtn()
    {
        RefreshWulinMasterItem(false);
    }
    #endregion

    #region 登陆补偿
    /// <summary>
    /// Only called from `updateTipView` while the login-compensate button should be visible.
    /// </summary>
    private void UpdateLoginCompensateBtnTip()
    {
        bool needShow = LoginCompensateManger.Instance.IsRedTipCompensate();
        AllWndInstance.Instance.MainWndInstance.Comp.LoginCompensateBtn.transform.Find("Tip").gameObject.SetActive(needShow);
    }
    #endregion
	#region 双倍奖励
	/// <summary>
	/// The button should be visible while a double reward is running or announced in advance, and
	/// `RefreshDoubleActivityItem` is only called when the current visibility is different.
	/// </summary>
	public void UpdateDoubleRewardBtn()
	{
		bool needShow = DoubleActivityManger.Instance.hasDoubleRewardActivity() || DoubleActivityManger.Instance.hasDoubleRewardAdvanceActivity();
		if (needShow)
		{
			if (!AllWndInstance.Instance.MainWndInstance.Comp.DoubleActivityBtn.activeInHierarchy)
			{
				RefreshDoubleActivityItem(needShow);
			}
		}
		else
		{
			if (AllWndInstance.Instance.MainWndInstance.Comp.DoubleActivityBtn.activeInHierarchy)
			{
				RefreshDoubleActivityItem(needShow);
			}
		}
	}
	#endregion
	#endregion
}
