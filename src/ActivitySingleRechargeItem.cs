/*
 * Draws one row of the single-recharge list: a title with progress, one of three buttons, and a
 * grid of reward icons. Assigning data unhooks the previous entry's reward-state event, hooks the
 * new one and redraws everything. Later reward-state events refresh only the title and buttons.
 * The get-reward button sends a reward request for the row's ChargeID, and the recharge button
 * opens the recharge window.
 */
using UnityEngine;

public class ActivitySingleRechargeItem : MonoBehaviour
{
	public UILabel i_labTitle;
	public UILabel i_labProgress;
	public GameObject i_btnGetReward;
	public GameObject i_btnDoneReward;
	public GameObject i_btnRecharge;
	public UIGrid i_gridRewardPreview;
	public UIDragPanelOptimise i_uiDragPanel;

    protected SingleChargeActivityItemData _data;
    public SingleChargeActivityItemData data
    {
        get { return _data; }
        set
        {
            // Unhooking the old entry first keeps a reused row from reacting to an entry it no
            // longer shows.
            if (_data != null)
            {
                _data.OnRewardStateChange -= onRewardStateUpdate;
            }
            if (null == value)
            {
				_data.OnRewardStateChange -= onRewardStateUpdate;
            }
            else
            {
                _data = value;
                _data.AttachRewardListener();
                _data.OnRewardStateChange += onRewardStateUpdate;
                UpdateView();
            }
            
        }
    }

	#region Public

	public void Init()
	{
		AddEventListener();
	}

	#endregion

	private void AddEventListener()
	{
		// onClick is assigned, not added, so Init can run on every refresh without stacking
		// handlers.
		UIEventListener.VoidDelegate getRewardDelegate = new UIEventListener.VoidDelegate(GetRewardOnClick);
		UIEventListener.Get(i_btnGetReward).onClick = getRewardDelegate;

		UIEventListener.VoidDelegate btnRechargeDelegate = new UIEventListener.VoidDelegate(RechargeOnClick);
		UIEventListener.Get(i_btnRecharge).onClick = btnRechargeDelegate;
	}


    private void gotoShopping()
    {
		AllWndInstance.Instance.ActivityWelfareInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DrawCard);
		AllWndInstance.Instance.DrawCardWndInstance.SetData(UIDrawCardWnd.DrawCardType.DrawCardType_NONE);
    }

    public void RemoveEventListener()
    {
    }

    // 列表数据更新
    private void OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UpdateView();
    }

    // 奖励状态更新
    private void onRewardStateUpdate()
    {
        updateButtonState();
        updateTitleView();
    }
    private bool isTimesValid()
    {
        return data.isTimesValid();
    }

    private bool isQulified()
    {
        return data.isQulified();
    }

	// 更新按钮状态
	private void updateButtonState()
	{
        // Exactly one button is shown: claims left and qualified shows get reward, claims left but
        // not qualified shows recharge, and no claims left shows done.
        if (isTimesValid())
        {
            if (isQulified())
            {
                NGUITools.SetActive(i_btnRecharge, false);
                NGUITools.SetActive(i_btnDoneReward, false);
                NGUITools.SetActive(i_btnGetReward, true);
            }
            else
            {
                NGUITools.SetActive(i_btnRecharge, true);
                NGUITools.SetActive(i_btnDoneReward, false);
                NGUITools.SetActive(i_btnGetReward, false);
            }
        }
        else
        {
            NGUITools.SetActive(i_btnRecharge, false);
            NGUITools.SetActive(i_btnDoneReward, true);
            NGUITools.SetActive(i_btnGetReward, false);
        }
	}

	// 刷新充值后的状态
	private void onChargeStateUpdate()
	{
		UpdateView();
    }

    private void UpdateView() {
        updateTitleView();
        updateButtonState();
        updateRewardViewByItemList();
    }

    // 更新标题
    private void updateTitleView()
    {
        i_labTitle.text = string.Format(ViSealedDB<UITextStruct>.Data(619).Name, ViSealedDB<RechargeStruct>.Data(data.extraData.ChargeID).Name);
		if (null != data && data.rewardProperty != null)
		{
			// The subtraction is unsigned and expects HadRewardTimes + CanRewardTimes to be at
			// most RewardTimes. Example: RewardTimes 5, Had 1, Can 2 gives 2, so the label shows 2
			// and 2.
			uint allComp = data.extraData.RewardTimes - data.rewardProperty.HadRewardTimes.Value - data.rewardProperty.CanRewardTimes.Value;
			i_labProgress.text = string.Format(ViSealedDB<UITextStruct>.Data(618).Name, data.rewardProperty.CanRewardTimes.Value, allComp);
		}
		else
		{
			// With no reward property, the progress shows 0 against the full RewardTimes.
			i_labProgress.text = string.Format(ViSealedDB<UITextStruct>.Data(618).Name, 0, data.extraData.RewardTimes);
		}
    }

	private void updateRewardViewByItemList()
	{
		// Passing true also finds inactive heads, so heads hidden by an earlier call are reused
		// rather than created again.
		UICommonItemHeadComponent[] uiHeadComp = i_gridRewardPreview.transform.GetComponentsInChildren<UICommonItemHeadComponent>(true);
		int amount = uiHeadComp.Length;
		for(int i = 0; i < amount; i++)
		{
			uiHeadComp[i].gameObject.SetActive(false);
		}

		// RewardList is read at fixed slots 0–7 and must hold at least eight entries; slots with a
		// zero ID or count are skipped.
		int maxItemCount = 8;
		int showIdx = 0;
		for (int i = 0; i < maxItemCount; ++i)
		{
			SingleChargeRewardProperty property = data.extraData;
			RewardItems rewardItem = property.RewardList[i];

			if (0 == rewardItem.ItemID || 0 == rewardItem.ItemCount)
			{
				continue;
			}

			// showIdx counts the rewards shown so far. Existing heads are reused in order, and new
			// ones are created only when they run out. Example: rewards in slots 0, 3 and 5 with
			// two existing heads fill both heads and create one new icon.
			showIdx += 1;
			if (showIdx - 1 < amount)
			{
				uiHeadComp[showIdx - 1].gameObject.SetActive(true);
				uiHeadComp[showIdx - 1].SetData((GameItemType)rewardItem.ItemType, (int)rewardItem.ItemID, true, -1, (int)rewardItem.ItemCount);
			}
			else
			{
				GameObject t_item = UICommonItemHeadComponent.CreateItemGameObject(i_gridRewardPreview.transform, (GameItemType)rewardItem.ItemType, (int)rewardItem.ItemID, (int)rewardItem.ItemCount);
				t_item.transform.localScale = new Vector3(0.8f, 0.8f, 1);
				t_item.transform.localPosition = Vector3.zero;
				t_item.SetActive(true);
				// A new icon gets a UIDragPanelOptimiseContent pointing at i_uiDragPanel unless it
				// already has one.
				if (!t_item.GetComponent<UIDragPanelOptimiseContent>())
				{
					UIDragPanelOptimiseContent t_comp = t_item.AddComponent<UIDragPanelOptimiseContent>();
					t_comp.uiDragPanelOptimise = i_uiDragPanel;
				}
			}
		}

		for(int i = showIdx; i < amount; i++)
		{
			uiHeadComp[i].gameObject.SetActive(false);
		}

		// The grid is laid out again because the set of active icons may have changed.
		i_gridRewardPreview.Reposition();
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="go"></param>
    private void GetRewardOnClick(GameObject go)
    {
        // The analytics event is sent only above level 16; the reward request is sent either way.
        if (Player.LocalPlayer.Level > 16)
        {
            TalkingDataGA.OnEvent("2022");
        }
        PlayerCellInvoker.PlayerRequestSingleChargeReward(Player.LocalPlayer, data.extraData.ChargeID);
    }

    /// <summary>
    /// 前往充值界面
    /// </summary>
    /// <param name="go"></param>
    private void RechargeOnClick(GameObject go)
    {
        AllWndInstance.Instance.ActivityWelfareInstance.GotoRechargeWnd();
	}
}
