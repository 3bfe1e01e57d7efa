/*
 * Shows two reward tabs, the growth plan with its buy button and the PopuReward list with a
 * server-reported total count. AddReference copies both config tables, minus each one's first row,
 * then sets the buy button and the two tab tip markers. AddEventListener attaches handlers to the
 * local player's GrowthPlanPropertyList and GrowthPlanCountPropertyList, and wires the deposit
 * button and the tab toggle. Server array events arrive in the two property callbacks, which
 * rebuild or patch the drag-panel rows and refresh the buy button and tips. isPendingBuy, set by
 * OnClickBuy, makes the next add or assign event show a one-time notice.
 */
using UnityEngine;
using System.Collections.Generic;

//成长基金界面控制类
public class ActivityFundComp : ActivityScriptManager
{
	public UIButton BtnBuy;
    public UIButton btnDeposit;
	public UIDragPanelOptimise dragPanelGrowthPlan;
    public UIDragPanelOptimise dragPanelPopuReward;
	public UILabel LabBuyCost;
	public UILabel labBuy;
	/// <summary>
	/// Shown only while the plan is unbought; RefreshBuyBtnState toggles it.
	/// </summary>
	public GameObject buyTip;

	// 成长基金dragPanel列表
	private List<ServerStartRewardStruct> dataListGrowthPlan;
    // 推广奖励dragPanel列表
    private List<GrowPlanCountStruct> dataListPopuReward;

	// 计数器 用于判断是否是第一次
	int mCounter = 0;
	/// <summary>
	/// Set by OnClickBuy and cleared by whichever property callback first gets an add or assign
	/// event, so the purchase notice pops once.
	/// </summary>
	private bool isPendingBuy = false;

	// 数据变化响应
	private ViAsynCallback<ViStreamUInt32,ReceiveDataGrowthPlanProperty> ReceiveStateUpdateCallBack = new ViAsynCallback<ViStreamUInt32,ReceiveDataGrowthPlanProperty>();
    /// <summary>
    /// Like the growth-plan handle above, this is ended and then attached again in
    /// AddEventListener.
    /// </summary>
    private ViAsynCallback<ViStreamUInt32, ReceiveDataGrowthPlanCountProperty> ReceivePopuRewardStateUpdateCallBack = new ViAsynCallback<ViStreamUInt32, ReceiveDataGrowthPlanCountProperty>();

    //LinkWindow //首冲领元宝//成长基金
    public UILabel labelGainItemName;
    public UILabel labelGainItemCount;
    public UILabel labelVIPInfo;

    //推广界面的东西
    public UIWidget containerGrowthPlan;//成长基金界面
    public UIWidget containerPopuReward;//推广奖励界面
    public UILabel labelCurrentCount;//当前累计推广次数
    public UIToggle toggleGrowthPlan;//切换成长基金跟推广界面的按钮
    public UIToggle togglePopuReward;//切换成长基金跟推广界面的按钮
    public GameObject tipPopuReward;
    public GameObject tipGrowthPlan;
    

    /// <summary>
    /// 添加活动引用
    /// </summary>
    public override void AddReference()
    {
		// initData must run before anything reads dataListGrowthPlan or dataListPopuReward, such
		// as the banner, the list views or OnClickBuy.
		base.AddReference();

        // init const config data 
        initData();
		RefreshBuyBtnState();

        refreshGrowthPlanTipState();
        refreshPopuRewardTipState();
    }

    private void initData()
    {
        initGrowthPlanData();
        initPopuRewardData();
    }

    private void initGrowthPlanData()
    {
        // The rows are copied into a new list, so the RemoveAt below changes only this panel's
        // list and not ViSealedDB's Datas.
        List<ServerStartRewardStruct> configList = ViSealedDB<ServerStartRewardStruct>.Datas;
        dataListGrowthPlan = new List<ServerStartRewardStruct>();
        dataListGrowthPlan.AddRange(configList);

        //默认列表里有一个数据,移除它
        if (dataListGrowthPlan.Count > 0)
        {
            // Example: 8 config rows give 7 list rows; a single row gives an empty list, so
            // OnClickBuy returns early and the banner cost reads "0".
            dataListGrowthPlan.RemoveAt(0);
        }
    }

    private void initPopuRewardData()
    {
        List<GrowPlanCountStruct> configList = ViSealedDB<GrowPlanCountStruct>.Datas;
        dataListPopuReward = new List<GrowPlanCountStruct>();
        dataListPopuReward.AddRange(configList);

        //默认列表里有一个数据,移除它
        if (dataListPopuReward.Count > 0)
        {
            dataListPopuReward.RemoveAt(0);
        }
    }
	public override void AddEventListener ()
	{
		base.AddEventListener ();
		// Both handles are ended here before the Attach calls below reuse them.
		ReceiveStateUpdateCallBack.End ();
		ReceivePopuRewardStateUpdateCallBack.End();

        // NGUI's EventDelegate.Set replaces any delegates already on onClick rather than adding a
        // second one.
        EventDelegate.Set(btnDeposit.onClick, onDeposit);

		Player.LocalPlayer.Property.GrowthPlanPropertyList.UpdateArrayCallbackList.Attach (ReceiveStateUpdateCallBack, OnGrowthPlanPropertyListCallback);
        Player.LocalPlayer.Property.GrowthPlanCountPropertyList.UpdateArrayCallbackList.Attach(ReceivePopuRewardStateUpdateCallBack, OnPopuRewardPropertyListCallback);


        // Only the growth-plan toggle is listened to; onToggleChange takes its false value to mean
        // the PopuReward tab.
        EventDelegate.Set(toggleGrowthPlan.onChange, onToggleChange);
    }

    private void onToggleChange()
    {
        // onChange fires both when the toggle turns on and when it turns off, so both branches are
        // reached.
        if (toggleGrowthPlan.value)
        {
            switchToGrowthPlan();
        }
        else
        {
            switchToPopuReward();
        }
    }

    private void switchToGrowthPlan()
    {
        NGUITools.SetActive(containerGrowthPlan.gameObject, true);
        NGUITools.SetActive(containerPopuReward.gameObject, false);

        this.showGrowthPanelList();
        updaeGrowthPlanBannerInfo();

    }

    //切换到推广奖励界面
    private void switchToPopuReward()
    {
        NGUITools.SetActive(containerGrowthPlan.gameObject, false);
        NGUITools.SetActive(containerPopuReward.gameObject, true);

        this.showPopuRewardList();

        // The count request goes to the server, and the callback set next writes the reply's total
        // into labelCurrentCount; DeleteEventListener clears it again.
        PlayerCellInvoker.PlayerRequestTotalGrowthPlanCount(Player.LocalPlayer);
        ActivityManager.Instance.GrowthPlayerCountUpdateCallback = updatePopuRewardBannerInfo;
    }

	public override void DeleteEventListener ()
	{
		base.DeleteEventListener ();

        EventDelegate.Remove(btnDeposit.onClick, onDeposit);
        EventDelegate.Remove(toggleGrowthPlan.onChange, onToggleChange);

        // Cleared so ActivityManager no longer holds a delegate into this panel once its listeners
        // are removed.
        ActivityManager.Instance.GrowthPlayerCountUpdateCallback = null;
	}

    private void onDeposit()
    {
        // The welfare window is switched to its VIP child first, then the VIP window to its
        // recharge child.
        AllWndInstance.Instance.ActivityWelfareInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIP_WND);
        AllWndInstance.Instance.VIPWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND);
    }

	/// <summary>
	/// 根据数据状态设置 买按钮状态
	/// </summary>
	private void RefreshBuyBtnState()
	{
		// Bought: clicks are detached, the label is set to text entry 433, the button is greyed
		// and buyTip hidden. The visibility of BtnBuy and btnDeposit is left as it was.
		if(hasBought())
		{
			UIEventListener.Get(BtnBuy.gameObject).onClick = null;
			labBuy.text = ActivityHelper.GetStrFromUITextStruct(433);
            ActivityHelper.SetUIButtonStateFor146(BtnBuy, false);
			NGUITools.SetActive(buyTip, false);
		}
		else
		{
            // Not bought: exactly one of the two buttons is shown, deposit below the VIP
            // requirement and buy at or above it.
            NGUITools.SetActive(btnDeposit.gameObject, !isVipLevelValid());
            NGUITools.SetActive(BtnBuy.gameObject, isVipLevelValid());
            UIEventListener.Get(BtnBuy.gameObject).onClick = OnClickBuy;
			labBuy.text = ActivityHelper.GetStrFromUITextStruct(432);
            ActivityHelper.SetUIButtonStateFor146(BtnBuy, true);
            NGUITools.SetActive(buyTip, true);
		}
	}

	/// <summary>
	/// 玩家是否购买了成长基金
	/// </summary>
	/// <returns><c>true</c> if the local player has bought the growth fund; otherwise, <c>false</c>.</returns>
	private bool hasBought()
	{
		// Purchase is inferred only from the player's plan array being non-empty; the server fills
		// it after a buy.
		return Player.LocalPlayer.Property.GrowthPlanPropertyList.Array.Count > 0;
	}

	private bool isVipLevelValid()
	{
		// Example: ServerStartNeedVip 3 and VIP level 2 give false, so RefreshBuyBtnState shows
		// the deposit button instead of buy.
		if((int)Player.LocalPlayer.Property.VIPLevel >= ConstValue.ServerStartNeedVip.Value){
			return true;
		}
		return false;
	}

	private uint getFundCost()
	{
		return (uint)ConstValue.ServerStartBuyCost.Value;
	}

    //成长基金服务器通知玩家是否购买成功以及领取数据状态修改的回调
	private void OnGrowthPlanPropertyListCallback(uint eventID, ViStreamUInt32 key, ReceiveDataGrowthPlanProperty node)
	{
        // this == null uses Unity's overloaded equality, which is true once the component is
        // destroyed, so late server events are dropped.
        if (this == null || node == null)
        {
            return;
        }
		switch( (ViDataArrayOperator) eventID )
		{
		// Add and assign events rebuild the whole list scrolled back to the top, close the waiting
		// window, and refresh the buy button and the welfare window's tip.
		case ViDataArrayOperator.OperatorAdd:
		case ViDataArrayOperator.OperatorAssign:
		case ViDataArrayOperator.OperatorAssignAll:
		{
			if (isPendingBuy)
			{
				isPendingBuy = false;
				Notice.pop(435);
			}
			mCounter++;
			dragPanelGrowthPlan.Begin<ServerStartRewardStruct>(dataListGrowthPlan, this.OnScrollRefreshGrowthPlan, 3, 0, 0, null, null, null, true);
			mCounter = 0;
			UIWaitingResponseWnd.CloseResponseWnd();
			RefreshBuyBtnState();     

            if (AllWndInstance.Instance.ActivityWelfareInstance != null
                && AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
            {
                AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_SERVER_REWARD);
            }
		}
			break;
		// Removals rebuild the list but keep the current ScrollValue, so the view does not jump.
		case ViDataArrayOperator.OperatorRemoveAtIndex:
		case ViDataArrayOperator.OperatorRemoveAll:
		{
			dragPanelGrowthPlan.Begin<ServerStartRewardStruct>(dataListGrowthPlan, this.OnScrollRefreshGrowthPlan, 3, 0, dragPanelGrowthPlan.ScrollValue, null, null, null,true);
		}
			break;
		// A set event changes one entry; key is the config id, used to look up the reward row and,
		// when it is now Colleted, open the reward popup.
		case ViDataArrayOperator.OperatorSet:
		{
			ServerStartRewardStruct rewardData = ViSealedDB<ServerStartRewardStruct>.Data((int)key);
            if (ActivityManager.Instance.GetState(rewardData) == ActivityManager.GrowthPlanRewardState.Colleted)
			{
				UIWaitingResponseWnd.CloseResponseWnd();
                cWndManager.Instance.OutCallActiveResidentWnd( WndModuleDefine.WNDMODULE.WND_GETARENAREWARD );
				AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardData.RewardItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
			}

            if (AllWndInstance.Instance.ActivityWelfareInstance != null
                && AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
            {
                AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_SERVER_REWARD);
            }

			//新版领取成功逻辑
			int nRealIndex = 0;
			// Visible rows are pooled controls whose GameObject names carry the data index after
			// the first '_', so a name like Row_4 parses to 4.
			int nCountNew = dragPanelGrowthPlan.Gc.controlList.Count;
			int nTargetIndex = dataListGrowthPlan.IndexOf(rewardData);
			
			for (int iIndex = 0; iIndex < nCountNew; ++iIndex)
			{
				GameObject goItemTmp = dragPanelGrowthPlan.Gc.controlList[iIndex];
				string[] wordsTmp = goItemTmp.name.Split('_');
				// Convert.ToInt32 throws if the text after '_' is not a number, or if the name has
				// no '_' at all.
				nRealIndex = System.Convert.ToInt32(wordsTmp[1]);
				
				// Only a row currently in controlList is patched; the loop stops at the first
				// match, and nothing changes if the row is not found.
				if (nRealIndex == nTargetIndex)
				{
					FundRewardItem scRewardComponent =  goItemTmp.GetComponent<FundRewardItem>() ;
					if (scRewardComponent != null)
					{
						// The state shown comes from the node's ReceiveState value, cast to the
						// reward-state enum.
						scRewardComponent.ShowRewardState((ActivityManager.GrowthPlanRewardState)node.ReceiveState.Value);
					}
					break;
				}
			} 
		}
			break;
          
		}

        // Runs after every event type, including ones that match no case above.
        refreshGrowthPlanTipState();
	}

    /// <summary>
    /// Mirrors OnGrowthPlanPropertyListCallback for the PopuReward array. It also consumes
    /// isPendingBuy and refreshes the buy button, because OnClickBuy requests both arrays and
    /// either reply may come first.
    /// </summary>
    private void OnPopuRewardPropertyListCallback(uint eventID, ViStreamUInt32 key, ReceiveDataGrowthPlanCountProperty node)
    {
        if (this == null || node == null)
        {
            return;
        }

        switch ((ViDataArrayOperator)eventID)
        {
            case ViDataArrayOperator.OperatorAdd:
            case ViDataArrayOperator.OperatorAssign:
            case ViDataArrayOperator.OperatorAssignAll:
            {
                if (isPendingBuy)
                {
                    isPendingBuy = false;
                    Notice.pop(435);
                }
                mCounter++;
                dragPanelPopuReward.Begin<GrowPlanCountStruct>(dataListPopuReward, this.OnScrollRefreshPopuReward, 3, 0, 0, null, null, null, true);
                mCounter = 0;
                UIWaitingResponseWnd.CloseResponseWnd();
                RefreshBuyBtnState();

                if (AllWndInstance.Instance.ActivityWelfareInstance != null
                    && AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
                {
                    AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_SERVER_REWARD);
                }
            }
                break;
            case ViDataArrayOperator.OperatorRemoveAtIndex:
            case ViDataArrayOperator.OperatorRemoveAll:
            {
                dragPanelPopuReward.Begin<GrowPlanCountStruct>(dataListPopuReward, this.OnScrollRefreshPopuReward, 3, 0, dragPanelPopuReward.ScrollValue, null, null, null, true);
            }
                break;
            case ViDataArrayOperator.OperatorSet:
            {
                    GrowPlanCountStruct rewardData = ViSealedDB<GrowPlanCountStruct>.Data((int)key);
                    if (ActivityManager.Instance.GetState(rewardData) == ActivityManager.GrowthPlanRewardState.Colleted)
                    {
                        UIWaitingResponseWnd.CloseResponseWnd();
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
                        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardData.RewardItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
                    }

                    if (AllWndInstance.Instance.ActivityWelfareInstance != null
                        && AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
                    {
                        AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_SERVER_REWARD);
                    }

                    //新版领取成功逻辑
                    int nRealIndex = 0;
                    int nCountNew = dragPanelPopuReward.Gc.controlList.Count;
                    int nTargetIndex = dataListPopuReward.IndexOf(rewardData);

                    for (int iIndex = 0; iIndex < nCountNew; ++iIndex)
                    {
                        GameObject goItemTmp = dragPanelPopuReward.Gc.controlList[iIndex];
                        string[] wordsTmp = goItemTmp.name.Split('_');
                        nRealIndex = System.Convert.ToInt32(wordsTmp[1]);

                        if (nRealIndex == nTargetIndex)
                        {
                            FundRewardItem scRewardComponent = goItemTmp.GetComponent<FundRewardItem>();
                            if (scRewardComponent != null)
                            {
                                // Unlike the growth-plan branch, the row state is recomputed
                                // through ActivityManager.GetState instead of being read from the
                                // node.
                                ActivityManager.GrowthPlanRewardState state = ActivityManager.Instance.GetState(rewardData);
                                scRewardComponent.ShowPopuRewardState(state);
                            }
                            break;
                        }
                    }
                }
                break;

        }

        refreshPopuRewardTipState();
    }

    private void refreshPopuRewardTipState()
    {
        if (tipPopuReward != null)
        {
            // The marker follows ActivityManager's check, and a missing marker is skipped.
            NGUITools.SetActive(tipPopuReward, ActivityManager.Instance.CheckPopuRewardTipState());
        }
    }

    private void refreshGrowthPlanTipState()
    {
        if (tipGrowthPlan != null)
        {
            NGUITools.SetActive(tipGrowthPlan, ActivityManager.Instance.CheckGrowthPlanTipState());
        }
    }

	// 购买按钮响应
	private void OnClickBuy(GameObject go)
	{
		// An empty list, from a config with at most one row, blocks buying before any YuanBao
		// check.
		if (dataListGrowthPlan.Count == 0) //时间间隔没到时  没有刷新出对应数据 此时不能购买
		{
			return;
		}

		// Example: cost 1000 and 600 YuanBao open the gold tip with VIP level plus one and a
		// shortfall of 400.
		if ((long)Player.LocalPlayer.Property.YuanBao < ConstValue.ServerStartBuyCost.Value)
		{
			if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
			{			
				int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                AllWndInstance.Instance.ActivityWelfareInstance.Comp.SwitchToGoldTip(vipLevel , ConstValue.ServerStartBuyCost.Value - (int)Player.LocalPlayer.Property.YuanBao.Value);
			}
			return;
		}

		// The waiting window is closed by CloseResponseWnd in the property callbacks when the
		// server answers.
		XLUtils.ShowUIWaitingResponseWnd(5.0f);
		mCounter = 0;
		
		// 监听仅一次
		isPendingBuy = true;

        // The buy request and the total-count request are sent together; the replies arrive
        // through the array callbacks and the count callback.
        PlayerCellInvoker.PlayerRequestBuyGrowthPlan(Player.LocalPlayer);
        PlayerCellInvoker.PlayerRequestTotalGrowthPlanCount(Player.LocalPlayer);
	}

    public override void Show()
    {
        base.Show();
    }

	/// <summary>
	/// 显示活动奖励列表
	/// </summary>
	private void showGrowthPanelList()
	{
		// The list is rebuilt at its current scroll position, then scrolled to the first row whose
		// state is Qulified.
		int nCount = dataListGrowthPlan.Count;
		ServerStartRewardStruct data;
		dragPanelGrowthPlan.Begin<ServerStartRewardStruct>(dataListGrowthPlan, this.OnScrollRefreshGrowthPlan, 3, 0, dragPanelGrowthPlan.ScrollValue , null, null, null,true);
		// 截取出顶端能领取的奖励的索引
		int nPlayerNowCount = Player.LocalPlayer.Property.GrowthPlanPropertyList.Array.Count;
		// The inner loop does not use j, so its only effect is that the search runs only when the
		// player's plan array is non-empty; with nothing bought, no auto-scroll happens.
		for (int i = 0; i < nCount; ++i)
		{
			data = dataListGrowthPlan[i];
			for (int j = 0; j < nPlayerNowCount; ++j)
			{
                if (ActivityManager.Instance.GetState(data) == ActivityManager.GrowthPlanRewardState.Qulified)
				{
					dragPanelGrowthPlan.ForceScroll(i);
					return;
				}
			}
		}
	}

    /// <summary>
    /// 显示活动奖励列表
    /// </summary>
    private void showPopuRewardList()
    {
        int nCount = dataListPopuReward.Count;
        GrowPlanCountStruct data;
        dragPanelPopuReward.Begin<GrowPlanCountStruct>(dataListPopuReward, this.OnScrollRefreshPopuReward, 3, 0, dragPanelPopuReward.ScrollValue, null, null, null, true);
        // 截取出顶端能领取的奖励的索引
        int nPlayerNowCount = Player.LocalPlayer.Property.GrowthPlanCountPropertyList.Array.Count;
        for (int i = 0; i < nCount; ++i)
        {
            data = dataListPopuReward[i];
            for (int j = 0; j < nPlayerNowCount; ++j)
            {
                if (ActivityManager.Instance.GetState(data) == ActivityManager.GrowthPlanRewardState.Qulified)
                {
                    dragPanelPopuReward.ForceScroll(i);
                    return;
                }
            }
        }
    }

    private void updateBannerInfoView()
    {
        

    }

    private void updaeGrowthPlanBannerInfo()
    {
        // The cost shows only when there are rows to buy; otherwise "0".
        LabBuyCost.text = (dataListGrowthPlan.Count > 0) ? "" + getFundCost() : "0";

        // The total sums each row's first reward node count; getRewardName takes its name from the
        // first row.
        labelGainItemCount.text = "" + getItemCount();
        labelGainItemName.text = getRewardName();
        // Text entry 601 is used as a format string, with the required VIP level filling its
        // placeholder.
        labelVIPInfo.text = string.Format(ActivityHelper.GetStrFromUITextStruct(601),ConstValue.ServerStartNeedVip.Value);
    }

    /// <summary>
    /// 成长基金推广次数
    /// </summary>
    private void updatePopuRewardBannerInfo()
    {
        // The value comes from ActivityManager, updated from the server's reply to the total-count
        // request.
        labelCurrentCount.text = "" + ActivityManager.Instance.currentGrowthPlanBuyCount;
    }


    private uint getItemCount()
    {
        uint itemCount = 0;
        for (int i = 0, imax = dataListGrowthPlan.Count; i < imax;i++ )
        {
			// Only RewardNodeList[0] of each row counts. Example: rows giving 100, 200 and 300 sum
			// to 600.
			RewardStruct.RewardNode node = ViSealedDB<RewardStruct>.Data(dataListGrowthPlan[i].RewardItems.Value).RewardNodeList[0];
            itemCount += (uint)node.ItemCount;
        }


        return itemCount;
    }

	// 成长基金Item刷新响应回调
	private void OnScrollRefreshGrowthPlan(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		// Called by the drag panel for each pooled row it shows; go is the reused row and
		// dataElement the list entry for it.
		ServerStartRewardStruct startRewardData = dataElement as ServerStartRewardStruct;
		FundRewardItem scRewardComponent = go.GetComponent<FundRewardItem>();


        scRewardComponent.LblTitle.text = startRewardData.Note;
        scRewardComponent.labelRewardDetail.text = getRewardDetailString(startRewardData.RewardItems);

		scRewardComponent.CreateReward(startRewardData.RewardItems);
		// The title, detail text and reward icons are filled before SetData and Init run on the
		// row.
		scRewardComponent.SetData(startRewardData);
        scRewardComponent.Init();
	}

    // 推广奖励Item刷新响应回调
    private void OnScrollRefreshPopuReward(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Same row binding as OnScrollRefreshGrowthPlan, for GrowPlanCountStruct entries.
        GrowPlanCountStruct startRewardData = dataElement as GrowPlanCountStruct;
        FundRewardItem scRewardComponent = go.GetComponent<FundRewardItem>();


        scRewardComponent.LblTitle.text = startRewardData.Note;
        scRewardComponent.labelRewardDetail.text = getRewardDetailString(startRewardData.RewardItems);

        scRewardComponent.CreateReward(startRewardData.RewardItems);
        scRewardComponent.SetData(startRewardData);
        scRewardComponent.Init();
    }

    public string getRewardDetailString(RewardStruct rs)
    {
        // Only the first reward node is described, as name then "X" then count, such as a name
        // followed by X50.
        return string.Format("{0}X{1}", LotteryStruct_Extend.ItemName(rs.RewardNodeList[0]), rs.RewardNodeList[0].ItemCount);
    }


    private string getRewardName()
    {
        if (dataListGrowthPlan.Count > 0)
        {
            // Uses the first row left after initData removed config row 0.
            return LotteryStruct_Extend.ItemName(ViSealedDB<RewardStruct>.Data(dataListGrowthPlan[0].RewardItems.Value).RewardNodeList[0]);
        }
        return string.Empty;
    }

	public void UpdateButtonTipView()
	{

	}

	public ServerStartRewardStruct GetReward(int index)
	{
		// The index refers to the trimmed list, so 0 is the second config row; an index outside
		// the list throws.
		return dataListGrowthPlan[index];
	}

	public override void Hide()
	{
		base.Hide();
    }

	public override void Release()
	{
		base.Release (); 
        // Release returns early when no growth-plan panel is assigned, leaving the handle and the
        // list as they are.
        if (dragPanelGrowthPlan == null)
        {
            return;
        }
		// Each pooled control up to MaxCount has its FundRewardItem released, and only the
		// growth-plan panel's rows are covered.
		for(int i=0 ; i < dragPanelGrowthPlan.Gc.MaxCount ; i++)
		{
			GameObject go = dragPanelGrowthPlan.Gc.controlList[i];
			FundRewardItem rewardItem =  go.GetComponent<FundRewardItem>() ;
			rewardItem.Release();
            
		}
		// The growth-plan handle is ended and its list emptied, so a later AddReference rebuilds
		// the list from config.
		ReceiveStateUpdateCallBack.End();

        if (dataListGrowthPlan != null)
        {
            dataListGrowthPlan.Clear();
        }
    }
}
