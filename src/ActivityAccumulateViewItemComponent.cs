/*
 * Draws one row of an accumulate-reward activity list and handles its buttons. SetData stores the
 * config, reward node, slot, reward data property and drag panel. It then calls initView, which
 * looks up the player's accumulated total for the activity and the claim flag for this slot. From
 * those it fills the text, rebuilds the reward icons and shows exactly one of the four state
 * objects: track, disabled, claimable or received. Reward icons are pooled and reused on every
 * refresh, and UpdateView simply runs initView again. Claiming logs an analytics event chosen by
 * config ID and then sends the claim request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class ActivityAccumulateViewItemComponent : MonoBehaviour {
    [SerializeField]
    UILabel DescLabel;

    [SerializeField]
    UILabel ProgressLabel;

    [SerializeField]
    GameObject ReceiveState;

    [SerializeField]
    GameObject RewardEnableBtn;

    [SerializeField]
    GameObject RewardDisableBtn;

    [SerializeField]
    GameObject TrackBtn;

    [SerializeField]
    UIGrid RewardGridContainer;

    /// <summary>
    /// Pool of reward icons that only grows; entries beyond the current reward count stay hidden
    /// rather than destroyed.
    /// </summary>
    List<UICommonItemHeadComponent> ItemHeadComponentList = new List<UICommonItemHeadComponent>();

    AccumulateRewardDataProperty accumulateRewardDataProperty;

    /// <summary>
    /// Index of this reward tier, used both in the claim-state key and in the claim request.
    /// </summary>
    int slot;

    AccumulateRewardNode accumulateRewardNode;

    List<RewardItems> rewardItems = new List<RewardItems>();

    UIDragPanelOptimise dragPanel;

    AccumulateActivityClientConfigStruct configStruct;

    /// <summary>
    /// Set true only when the goal is reached and the tier has not yet been claimed.
    /// </summary>
    bool isActive = false;

	/// <summary>
	/// Must run before UpdateView, because initView dereferences every stored field; the onClick
	/// handlers are assigned rather than added, so repeated calls do not stack them.
	/// </summary>
	public void SetData(AccumulateActivityClientConfigStruct configStruct, AccumulateRewardNode accumulateRewardNode, int slot, AccumulateRewardDataProperty accumulateRewardDataProperty, UIDragPanelOptimise dragPanel) {
        this.accumulateRewardDataProperty = accumulateRewardDataProperty;
        this.slot = slot;
        this.accumulateRewardNode = accumulateRewardNode;
        this.dragPanel = dragPanel;
        this.configStruct = configStruct;
        initView();
        AddEventListener();
    }

    void AddEventListener() {
        UIEventListener.Get(TrackBtn).onClick = OnTrackBtnClick;
        UIEventListener.Get(RewardEnableBtn).onClick = OnRewardEnableBtnClick;
    }

    public void UpdateView() {
        if (isActive) {
            
        }
        initView();
    }

    void initView() {
        // RewardTxt is a format string whose {0} receives the tier threshold.
        DescLabel.text = string.Format(configStruct.RewardTxt, accumulateRewardNode.MinValue);
        ViStreamUInt32 key = new ViStreamUInt32(accumulateRewardDataProperty.ActionHeader.ID);
        ReceiveDataPlayerAccumulateDataProperty accumulateDataProperty = null;
        // A missing entry leaves accumulateDataProperty null, so the total counts as 0.
        Player.LocalPlayer.Property.AccumulateDataList.TryGetValue(key, out accumulateDataProperty);
        uint totalValue = 0;
        if(accumulateDataProperty != null) {
            totalValue = accumulateDataProperty.TotalAccumulateValue.Value;
        }

        // For example, a total of 3 against a threshold of 10 shows "(3/10)".
        ProgressLabel.text = string.Format("({0}/{1})", totalValue, accumulateRewardNode.MinValue);
        initRewardItemView();
        // All four state objects are hidden first so that each branch below turns on exactly one
        // of them.
        ReceiveState.SetActive(false);
        RewardEnableBtn.SetActive(false);
        RewardDisableBtn.SetActive(false);
        TrackBtn.SetActive(false);
        isActive = false;

        if (totalValue < accumulateRewardNode.MinValue) {
            // 未完成
            if(configStruct.DirectType.Value > 0) {
                // The track button only appears when the config has a jump target, matching the
                // check in OnTrackBtnClick.
                TrackBtn.SetActive(true); 
            }else {
                RewardDisableBtn.SetActive(true);
            }
        }else {
            // 已完成
            ViStreamUInt32 rewardStateKey = new ViStreamUInt32((uint)((ulong)accumulateRewardDataProperty.ActionHeader.ID * 100 + (uint)slot));
            ReceiveDataUInt8Property receiveDataProperty = null;
            Player.LocalPlayer.Property.AccumulateRewardList.TryGetValue(rewardStateKey, out receiveDataProperty);
            // A stored value above zero means this tier was already claimed.
            if(receiveDataProperty != null && receiveDataProperty.Value > 0) {
                ReceiveState.SetActive(true);
            }else {
                RewardEnableBtn.SetActive(true);
                isActive = true;
            }
        }
    }

    /// <summary>
    /// Hides every pooled icon, keeps only rewards with a positive ID and count, then reuses pooled
    /// icons by index or creates new ones under the grid.
    /// </summary>
    void initRewardItemView() {
        rewardItems.Clear();
        for (int i = 0; i < ItemHeadComponentList.Count; ++i) {
            ItemHeadComponentList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < accumulateRewardNode.RewardItemList.Count; ++i) {
            RewardItems rewardItem = accumulateRewardNode.RewardItemList[i];
            if (rewardItem.ItemID > 0 && rewardItem.ItemCount > 0) {
                rewardItems.Add(rewardItem);
            }
        }
        for (int i = 0; i < rewardItems.Count; ++i) {
            RewardItems rewardItem = rewardItems[i];
            UICommonItemHeadComponent ItemHeadComponent = null;
            if (i < ItemHeadComponentList.Count) {
                ItemHeadComponent = ItemHeadComponentList[i];
            }
            if (ItemHeadComponent == null) {
                // New icons are scaled to 0.8 and linked to the shared drag panel through a
                // UIDragPanelOptimiseContent added once per object.
                GameObject itemGameObj = UICommonItemHeadComponent.CreateItemGameObject(this.RewardGridContainer.transform);
                itemGameObj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                itemGameObj.transform.localPosition = Vector3.zero;
				itemGameObj.SetActive(true);
                if (!itemGameObj.GetComponent<UIDragPanelOptimiseContent>())
                {
                    UIDragPanelOptimiseContent dft = itemGameObj.AddComponent<UIDragPanelOptimiseContent>();
                    dft.uiDragPanelOptimise = dragPanel;
                }
                ItemHeadComponent = itemGameObj.GetComponent<UICommonItemHeadComponent>();
                ItemHeadComponent.SetEnableTips(true);
                ItemHeadComponentList.Add(ItemHeadComponent);
            }
            ItemHeadComponent.gameObject.SetActive(true);
            ItemHeadComponent.SetData((GameItemType)rewardItem.ItemType, (int)rewardItem.ItemID, true, -1, (int)rewardItem.ItemCount, 0, 0, false, false);
        }
        //批量添加(多个奖励或者少个奖励)
        RewardGridContainer.repositionNow = true;
        // The grid is repositioned because the number of visible icons may have changed.
        RewardGridContainer.Reposition();
        
    }

    /// <summary>
    /// Jumps to the system given by DirectType, passing the welfare window instance along with it.
    /// </summary>
    void OnTrackBtnClick(GameObject go) {
        if(configStruct.DirectType.Value > 0) {
            AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(configStruct.DirectType.Value, AllWndInstance.Instance.ActivityWelfareInstance);
        }
    }

    // 领取奖励
    void OnRewardEnableBtnClick(GameObject go) {
        //3.1日测打点
        switch (configStruct.ID) {
            // Config IDs 1 to 16 map to event codes "2000" to "2015", IDs 22 and 23 to "2020" and
            // "2021", and any other ID logs nothing.
            case 1:
                TalkingDataGA.OnEvent("2000");
                break;
            case 2:
                TalkingDataGA.OnEvent("2001");
                break;
            case 3:
                TalkingDataGA.OnEvent("2002");
                break;
            case 4:
                TalkingDataGA.OnEvent("2003");
                break;
            case 5:
                TalkingDataGA.OnEvent("2004");
                break;
            case 6:
                TalkingDataGA.OnEvent("2005");
                break;
            case 7:
                TalkingDataGA.OnEvent("2006");
                break;
            case 8:
                TalkingDataGA.OnEvent("2007");
                break;
            case 9:
                TalkingDataGA.OnEvent("2008");
                break;
            case 10:
                TalkingDataGA.OnEvent("2009");
                break;
            case 11:
                TalkingDataGA.OnEvent("2010");
                break;
            case 12:
                TalkingDataGA.OnEvent("2011");
                break;
            case 13:
                TalkingDataGA.OnEvent("2012");
                break;
            case 14:
                TalkingDataGA.OnEvent("2013");
                break;
            case 15:
                TalkingDataGA.OnEvent("2014");
                break;
            case 16:
                TalkingDataGA.OnEvent("2015");
                break;
            case 22:
                TalkingDataGA.OnEvent("2020");
                break;
            case 23:
                TalkingDataGA.OnEvent("2021");
                break;
            default:
                break;
                
        }
        // The claim request is sent whatever the analytics branch did, carrying the activity ID
        // and the slot.
        PlayerCellInvoker.PlayerRequestAccumulateReward(Player.LocalPlayer, accumulateRewardDataProperty.ActionHeader.ID, (uint)slot);
    }
}
