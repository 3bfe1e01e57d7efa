/*
 * Shows the first-recharge reward panel and switches between a recharge button and a collect
 * button based on the local player's recharge state. Show attaches a callback to the
 * FirstRechargeReceived property and Hide ends it, so state updates reach the panel only while it
 * is visible. Clicking collect first records the hero-chip tip and then sends the reward request.
 * When the server changes the property, the callback reads that stored tip, opens the reward
 * display if the reward is now collected, updates the buttons and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFirstChargeComponent : BaseWinPanel
{
    public GameObject Btn_ReCharge;
    public GameObject Btn_GetReward;
    public GameObject Btn_DoneReward;
    public UIGrid ItemRoot;
    public GameObject Btn_Close;

    /// <summary>
    /// Handle for the FirstRechargeReceived subscription; Show attaches it and Hide ends it, so
    /// Hide must run before Show can attach it again cleanly.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> ReceiveStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Written by the collect click before the request is sent and read by the state callback when
    /// the reward arrives, so the tip belongs to the request that caused the update.
    /// </summary>
    string hasServantTip = string.Empty;

    public override void Show()
    {
        base.Show();
        // Attached before ShowView, so a state change that arrives while the panel is open reaches
        // OnReceiveStateUpdateCallBack.
        Player.LocalPlayer.Property.FirstRechargeReceived.CallbackList.Attach(ReceiveStateUpdateCallBack, OnReceiveStateUpdateCallBack);
        ShowView();
    }

    public override void Hide()
    {
        base.Hide();
        ReceiveStateUpdateCallBack.End();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(Btn_ReCharge).onClick = _Btn_ReChargeOnClick;
        UIEventListener.Get(Btn_GetReward).onClick = _Btn_GetRewardOnClick;
        UIEventListener.Get(Btn_Close).onClick = _OnCloseBtn;
    }

    void ShowView()
    {
        ShowReward();
        // CanCollectReward already requires a positive recharge total, so the second check decides
        // the result: the collect button appears only while the stored state equals
        // RewardState.Qulified. Every other case shows the recharge button.
        if (AllWndInstance.Instance.UIFirstChargeWndInstance.IsPlayerRecharged() && AllWndInstance.Instance.UIFirstChargeWndInstance.CanCollectReward())
        {
            Btn_ReCharge.SetActive(false);
            Btn_GetReward.SetActive(true);
        }
        else
        {
            Btn_ReCharge.SetActive(true);
            Btn_GetReward.SetActive(false);
        }
    }

    void ShowReward()
    {
        RewardStruct firstReChargeRewardData = ViSealedDB<RewardStruct>.GetData((int)ConstValue.FirstRechargeRewardID);
        // Walks the children from last to first so that removing each one does not shift the
        // indexes still to be visited.
        for (int i = ItemRoot.transform.childCount - 1; i >= 0; i--)
        {
            GameObject oldItem = ItemRoot.transform.GetChild(i).gameObject;
            // Object.Destroy only takes effect at the end of the frame, so the item is detached
            // first; otherwise the Reposition below would still lay out the old items beside the
            // new ones.
            oldItem.transform.parent = null;
            UnityEngine.Object.Destroy(oldItem);
        }
        List<GameObject> rewardItemList = CreateItemList(ItemRoot.transform, firstReChargeRewardData);
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            GameObject goTemp = rewardItemList[i];
            // Items are named by their position in the list, so the grid's order follows the
            // reward order.
            goTemp.name = i.ToString();
            goTemp.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
            goTemp.transform.localPosition = new Vector3(0, 0, 0);
            goTemp.SetActive(true);
        }
        ItemRoot.Reposition();
    }

    private List<GameObject> CreateItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true)
    {
        List<GameObject> itemList = new List<GameObject>();
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[i];
            // Skips empty reward slots: a node with ItemID 0 or a count of 0 or less creates no
            // item. For example, nodes (5, x2) and (0, x3) give one item.
            if (rewardNode.ItemCount <= 0 || rewardNode.ItemID == 0)
                continue;
            GameObject itemGO = UICommonItemHeadComponent.CreateItemGameObject(parentTransform, (GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID, rewardNode.ItemCount, hasTips, true);
            itemList.Add(itemGO);
        }
        return itemList;
    }

    /// <summary>
    /// True as soon as any recharge entry has IsFristTime equal to 0. An empty ListRechargeProperty
    /// gives false.
    /// </summary>
    public bool HasFirstReCharge()
    {
        foreach (PlayerRechargeProperty rechargeProperty in Player.LocalPlayer.ListRechargeProperty)
        {
            if (rechargeProperty.IsFristTime == 0)//拿到首冲档位
            {
                return true;
            }
        }
        return false;
    }

    void _Btn_ReChargeOnClick(GameObject go)
    {
        // Moves from this window to the VIP window, then selects its recharge child; the two calls
        // run in this order.
        AllWndInstance.Instance.UIFirstChargeWndInstance.JumpToChild(WndModuleDefine.WNDMODULE.WND_VIP_WND, 1);
        AllWndInstance.Instance.VIPWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND);
    }

    void _Btn_GetRewardOnClick(GameObject go)
    {
        if (AllWndInstance.Instance.UIFirstChargeWndInstance.CanCollectReward())
        {
            RewardStruct firstReChargeRewardData = ViSealedDB<RewardStruct>.GetData((int)ConstValue.FirstRechargeRewardID);
            // Computed from the reward table before the request is sent, because the callback that
            // shows the reward reads hasServantTip.
            hasServantTip = AllWndInstance.Instance.RewardShowViewWndInstance.CheckHeroChips(firstReChargeRewardData);            
            PlayerCellInvoker.PlayerRequestFirstRechargeReward(Player.LocalPlayer);
        }
    }

    private void OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        RewardStruct firstReChargeRewardData = ViSealedDB<RewardStruct>.GetData((int)ConstValue.FirstRechargeRewardID);
        // Opens the reward display only when the reward row exists and the state reads as
        // collected; the button updates and the close below run for every update.
        if (firstReChargeRewardData != null && AllWndInstance.Instance.UIFirstChargeWndInstance.isRewardCollected())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(firstReChargeRewardData, hasServantTip);
        }
        Btn_GetReward.SetActive(AllWndInstance.Instance.UIFirstChargeWndInstance.CanCollectReward());
        Btn_DoneReward.SetActive(Player.LocalPlayer.Property.FirstRechargeReceived.Value == (int)UIFirstChargeWnd.RewardState.Qulified);
        // Closes the panel after every FirstRechargeReceived update, passing null because
        // _OnCloseBtn does not use its argument.
        _OnCloseBtn(null);
    }

    void _OnCloseBtn(GameObject go)
    {
        // Goes back through the parent controller rather than hiding this panel directly, then
        // plays a UI click sound.
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1.0f);
    }
}
