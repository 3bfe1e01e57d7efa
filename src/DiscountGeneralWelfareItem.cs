/*
 * Shows one cumulative-recharge reward tier in the discount store. RefreshData writes the required
 * recharge count, rebuilds the icon for the reward's first node, and stores that count as
 * RechargeRewardID. It then calls SetBtnState, which compares the count with the window's running
 * total and the local player's claim records. That decides between the active claim button and the
 * grey button with its text. Clicking the active button sends RechargeRewardID to the discount
 * store window.
 */
using UnityEngine;

public class DiscountGeneralWelfareItem : BaseWinCompBehavior {

    /// <summary>
    /// Holds the tier's required recharge count, which is both the claim request key and the lookup
    /// key in RechargeShopRewardList.
    /// </summary>
    public uint RechargeRewardID { get; private set; }
    public Transform rewardParentTrans;
    public UILabel titleLb;         // 打折充值数量title_lb
    public UILabel rewardTitleLb;   // 道具title_lb
    public UILabel rewardCountLb;   // 动态显示奖励的道具信息
    public GameObject GetBtnObj;
    public UILabel GetBtnLb;
    public GameObject GetBtnObjForGray;
    public UILabel GetBtnLbForGray;
    public UIDragPanelOptimise dragPanel;
    public GameObject CurRewardItemObj;


    void Awake()
    {
        // 初始化领取按钮文本显示
        GetBtnLb.text = _GetTextName(434);
        GetBtnLbForGray.text = _GetTextName(20071);
        
        // The lambda reads RechargeRewardID when clicked, so it always sends the value set by the
        // latest RefreshData.
        UIEventListener.Get(GetBtnObj).onClick = (GameObject go) => 
        {
            AllWndInstance.Instance.DiscountStoreWndInstance.RequestReceiveRechargeShopReward(RechargeRewardID);
        };
    }

    // 由父控件初始化DragPanel
    public void InitDragPanel(UIDragPanelOptimise _dragPanel)
    {
        // Only the first panel is kept, so a panel already assigned in the inspector is not
        // replaced.
        if (dragPanel == null)
        {
            dragPanel = _dragPanel;
        }
    }
    
    public void RefreshData(UIDiscountStoreActivityWndComponent.GeneraWelfareProperty theProperty)
    {
        // 设置充值数量描述
        titleLb.text = string.Format(_GetTextName(25026), theProperty.number);

        // 设置道具
        RewardStruct curRewardStruct = ViSealedDB<RewardStruct>.GetData(theProperty.rewardId);
        // Only the first reward node is shown; the reward must have at least one node.
        RewardStruct.RewardNode curRewardNode = curRewardStruct.RewardNodeList[0];
        
        // 清理前一个物品
        if (CurRewardItemObj != null)
        {
            // DestroyImmediate removes the old icon before the new one is created under the same
            // parent, so the two never exist together.
            DestroyImmediate(CurRewardItemObj);
        }
        GameObject go =  UICommonItemHeadComponent.CreateItemGameObject(rewardParentTrans);
        CurRewardItemObj = go;

        UICommonItemHeadComponent itemObj = go.GetComponent<UICommonItemHeadComponent>();
        itemObj.SetEnableTips(true);
        itemObj.SetData((GameItemType)curRewardNode.ItemType.Value, curRewardNode.ItemID, true, -1, curRewardNode.ItemCount);
        // Z is kept at 1 while X and Y shrink the icon to 0.64.
        go.transform.localScale = new Vector3(0.64f, 0.64f, 1f);
        
        UIDragPanelOptimiseContent content = go.GetComponent<UIDragPanelOptimiseContent>();
        // The content component is added only if the icon does not already have one, so it is
        // never duplicated.
        if (content == null)
        {
            content = go.AddComponent<UIDragPanelOptimiseContent>();
        }
        content.uiDragPanelOptimise = dragPanel;
        
        // 设置道具数据描述
        RechargeRewardID = (uint)theProperty.number;
        rewardTitleLb.text = _GetTextName(103680);
        ItemStruct curItemStruct = ViSealedDB<ItemStruct>.GetData(curRewardNode.ItemID);
        // For example, an item named "Gold" with a count of 100 shows "GoldX100".
        rewardCountLb.text = curItemStruct.Name + "X" + curRewardNode.ItemCount;
    
        // 设置按钮状态
        SetBtnState();

    }

    void SetBtnState()
    {
        // RechargeRewardID 需要的充值数量; DiscountStoreTotalRechargeBuyCount 当前累计充值数量
        int curRechargeCount = AllWndInstance.Instance.DiscountStoreWndInstance.DiscountStoreTotalRechargeBuyCount;
        // Comparing uint with int promotes both to long, so a negative total stays below any
        // threshold. With a threshold of 60 and a total of 100, the tier can be claimed.
        if (RechargeRewardID <= curRechargeCount)
        {
            ReceiveDataInt8Property curProperty;
            
            ViStreamUInt32 uintKey = new ViStreamUInt32(RechargeRewardID);
            // The claim map is keyed by the threshold wrapped in ViStreamUInt32.
            bool isHave = Player.LocalPlayer.Property.RechargeShopRewardList.TryGetValue(uintKey, out curProperty);
            // No record for this threshold means the reward is unclaimed, so the clickable button
            // is shown.
            if (!isHave)
            {
                // 激活领取按钮
                GetBtnObj.SetActive(true);
                GetBtnObjForGray.SetActive(false);
            }
            else
            {
                // A stored value of 1 shows text 5004 on the grey button; any other value shows
                // the grey button with text 20071.
                if (curProperty.Value == 1)
                {
                    // 已领取完奖励 
                    GetBtnObj.SetActive(false);
                    GetBtnObjForGray.SetActive(true);
                    GetBtnLbForGray.text = _GetTextName(5004);  // 已领取
                }
                else
                {
                    GetBtnObj.SetActive(false);
                    GetBtnObjForGray.SetActive(true);
                    GetBtnLbForGray.text = _GetTextName(20071); // 领取
                }
            }
        }
        else
        {
            // 当前充值对不足以达到领取奖励的要求  
            GetBtnObj.SetActive(false);
            GetBtnObjForGray.SetActive(true);
            GetBtnLbForGray.text = _GetTextName(20071); // 领取
        }

    }
}
