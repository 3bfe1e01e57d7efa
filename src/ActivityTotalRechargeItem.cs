/*
 * Displays one reward tier of a recharge or consume activity: a title, progress as
 * "(current/need)" in green or amber, one action button (claim, claimed, recharge or go shopping)
 * and a grid of reward heads. Assigning `data` moves the three state-update subscriptions from the
 * old entity to the new one and redraws the row, and each of those events redraws it again. Init
 * must be called before the buttons respond, because it wires the claim, recharge and shop clicks.
 * When a reward update finds the tier gained, the handler opens the reward-show window before
 * redrawing.
 */
using UnityEngine;

/// <summary>
/// 累计充值/累计消费，每日充值/每日消费等活动条目用到的显示组件
/// </summary>
public class ActivityTotalRechargeItem : MonoBehaviour
{
    public UILabel i_labTitle;
    /// <summary>
    /// 当前条目描述及进度
    /// </summary>
    public UILabel i_labProgress;
    /// <summary>
    /// 领取按钮
    /// </summary>
    public GameObject i_btnGetReward;
    /// <summary>
    /// 已经领取
    /// </summary>
    public GameObject i_btnDoneReward;
    /// <summary>
    /// 前往充值
    /// </summary>
    public GameObject i_btnRecharge;
    /// <summary>
    /// 显示奖励物品的Grid
    /// </summary>
    public UIGrid i_gridRewardPreview;
    /// <summary>
    /// 父节点拖动组件
    /// </summary>
    public UIDragPanelOptimise i_uiDragPanel;

    public UIButton btnGoToShopping;

    /// <summary>
    /// 数据实体
    /// </summary>
    protected RewardDataBase _data;

    private ViAsynCallback<ViReceiveDataNode, object> ReceiveStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    public virtual RewardDataBase data
    {
        get { return _data; }
        set
        {
            // Detaching from the previous entity first stops a reused row from redrawing on
            // another tier's events. Assigning the same entity again nets a single subscription,
            // because each -= is followed by a matching +=.
            if (_data != null)
            {
                _data.OnRewardStateUpdate -= OnRewardStateUpdate;
                _data.OnChargeStateUpdate -= onChargeStateUpdate;
                _data.OnConsumeStateUpdate -= onConsumeStateUpdate;
            }
                
            _data = value;

            if (_data != null)
            {
                // AttachRewardListener runs on every non-null assignment, before the handlers are
                // added.
                _data.AttachRewardListener();
                _data.OnRewardStateUpdate += OnRewardStateUpdate;
                _data.OnChargeStateUpdate += onChargeStateUpdate;
                _data.OnConsumeStateUpdate += onConsumeStateUpdate;

                 // UpdateView reads the entity's fields without a null check, so it runs only for
                 // a non-null value. Assigning null detaches the handlers but leaves the last
                 // drawing on screen.
                 UpdateView();
            }
        }
    }

    public void Init()
    {
        AddEventListener();
    }
    private void AddEventListener()
    {
        // Assigning onClick replaces any earlier handler, and EventDelegate.Set replaces the shop
        // button's delegate list, so calling Init more than once does not stack handlers.
        UIEventListener.Get(i_btnGetReward).onClick = GetRewardOnClick;
        UIEventListener.Get(i_btnRecharge).onClick = RechargeOnClick;
        EventDelegate.Set(btnGoToShopping.onClick, gotoShopping);
    }

    private void gotoShopping()
    {
        // Switches the welfare window to its draw-card child first, then gives that window a
        // draw-card type of NONE.
        AllWndInstance.Instance.ActivityWelfareInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_DrawCard);
        AllWndInstance.Instance.DrawCardWndInstance.SetData(UIDrawCardWnd.DrawCardType.DrawCardType_NONE);
    }

    public void RemoveEventListener()
    {
    }
    
    /// <summary>
    /// Same flow as OnRewardStateUpdate, but the popup shows the single rewardItem struct instead
    /// of listRewardItem.
    /// </summary>
    void OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (data.isGain) //如果领取到了奖励
        {
            AllWndInstance.Instance.ActivityWelfareInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(data.rewardItem, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
        }
        
        UpdateView();
    }

    /// <summary>
    /// Raised by the entity when its reward state changes. Once isGain is true, the popup lists
    /// every entry in listRewardItem, and the redraw then switches the row to the claimed button.
    /// </summary>
    void OnRewardStateUpdate()
    {
        if (data.isGain) //如果领取到了奖励
        {
            AllWndInstance.Instance.ActivityWelfareInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);

            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(data.listRewardItem,string.Empty, UIRewardShowViewComponent.TipType.GotReward);
        }

        UpdateView();
    }

    void onChargeStateUpdate()
    {
        UpdateView();
    }

    void onConsumeStateUpdate()
    {
        UpdateView();
    }

    

    /// <summary>
    /// Looks up the local player's TotalChargeRewardList by the entity ID wrapped in
    /// ViStreamUInt32. On a miss, TryGetValue sets the out value to its type's default.
    /// </summary>
    void SetProperty(ref ReceiveDataUInt8Property property)
    {

            ViStreamUInt32 key = new ViStreamUInt32((uint)data.ID);
            Player.LocalPlayer.Property.TotalChargeRewardList.TryGetValue(key, out property);
        
    }

    /// <summary>
    /// Both reward builders fill the same grid. The list-based pass runs last and, when listRewardItem
    /// is non-empty, first hides every item head, so it wins whenever listRewardItem is non-empty.
    /// </summary>
    void UpdateView()
    {
        updateTitleView();
        updateRewardView();
        
        updateRewardViewByItemList();
    }

    void updateTitleView()
    {
        i_labTitle.text = data.title;

        // The shop button starts hidden on every redraw; only the unfinished branch for consume
        // tiers shows it again.
        NGUITools.SetActive(btnGoToShopping.gameObject,false);

        string colorString = string.Empty;
        //已完成状态
        if (data.currentNumber >= data.needNumber)
        {
            // Completion means currentNumber >= needNumber, so 500/500 and 600/500 both count as
            // done and show green. isGain then decides between the claimed marker and the claim
            // button.
            colorString = "[00cc00]";

            //已经领取过了
            if (data.isGain)
            {
                i_btnDoneReward.SetActive(true);
                i_btnGetReward.SetActive(false);   
            }
            else
            {
                i_btnDoneReward.SetActive(false);
                i_btnGetReward.SetActive(true);
            }
            i_btnRecharge.SetActive(false); 
        }
        else
        {
            colorString = "[ffcc33]";
            i_btnDoneReward.SetActive(false);
            i_btnGetReward.SetActive(false);
            // For an unfinished tier such as 200/500, a total-consume tier shows the go-shopping
            // button and every other action type shows the recharge button.
            i_btnRecharge.SetActive(data.actionType!= OperatorActionType.ACTION_TOTAL_CONSUME_REWARD);
            NGUITools.SetActive(btnGoToShopping.gameObject, data.actionType == OperatorActionType.ACTION_TOTAL_CONSUME_REWARD);
        }
		
        // colorString opens an NGUI color tag and [-] closes it. For example, an amber 200/500
        // renders from "[ffcc33]（200/500）[-]".
        i_labProgress.text = string.Format("{0}（{1}/{2}）[-]", colorString, data.currentNumber, data.needNumber);
		
    }

    void updateRewardView()
    {
        // Passing true includes inactive heads, so heads hidden by an earlier redraw are reused
        // instead of created again.
        UICommonItemHeadComponent[] uiItemArray = i_gridRewardPreview.transform.GetComponentsInChildren<UICommonItemHeadComponent>(true);
        int size = uiItemArray.Length;
        for (int i = 0; i < size; ++i)
        {
            uiItemArray[i].gameObject.SetActive(false);
        }

        if (data.rewardItem != null)
        {
            RewardStruct data1 = data.rewardItem;
            int rewardNodeListsize = data1.RewardNodeList.Length;
            int itemCount = 0;
            for (int i = 0; i < rewardNodeListsize; ++i)
            {
                RewardStruct.RewardNode node = data1.RewardNodeList[i];
                // A node with a non-positive ID or count is skipped but keeps its index, so slot i
                // always matches node i. The slot of a skipped node stays hidden from the loop
                // above.
                if (node.ItemID <= 0 || node.ItemCount <= 0)
                {
                    continue;
                }

                ++itemCount;
                // Example: with 3 existing heads and 5 nodes, nodes 0–2 reuse the heads and nodes
                // 3–4 create new heads under the grid.
                if (i < size)
                {
                    uiItemArray[i].gameObject.SetActive(true);
                    uiItemArray[i].SetData((GameItemType)node.ItemType.Value, node.ItemID, true, -1, node.ItemCount, 0, 0, false,false,0);
                }
                else
                {
                    // New heads are scaled to 0.7 and given a UIDragPanelOptimiseContent that
                    // points at i_uiDragPanel, so dragging on a head scrolls the parent panel.
                    GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject(i_gridRewardPreview.transform, (GameItemType)node.ItemType.Value, node.ItemID, node.ItemCount);
                    itemObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    itemObj.transform.localPosition = Vector3.zero;
                    itemObj.SetActive(true);

                    if (!itemObj.GetComponent<UIDragPanelOptimiseContent>())
                    {
                        UIDragPanelOptimiseContent dragPanelItem = itemObj.AddComponent<UIDragPanelOptimiseContent>();
                        dragPanelItem.uiDragPanelOptimise = i_uiDragPanel;
                    }
                }


            }

            // Slots from rewardNodeListsize up are hidden. Because skipped nodes still use their index,
            // this uses node positions, not the number of shown items.
            for (int i = rewardNodeListsize; i < size; ++i)
            {
                uiItemArray[i].gameObject.SetActive(false);
            }
            // Relays out the grid after heads were shown, hidden or added.
            i_gridRewardPreview.Reposition();
        }
    }



    void updateRewardViewByItemList()
    {
        UICommonItemHeadComponent[] uiItemArray = i_gridRewardPreview.transform.GetComponentsInChildren<UICommonItemHeadComponent>(true);
        int size = uiItemArray.Length;
        // The heads are cleared only when listRewardItem has entries, so an empty list leaves the
        // struct-based drawing intact.
        for (int i = 0; i < size && data.listRewardItem.Count > 0; ++i)
        {
            uiItemArray[i].gameObject.SetActive(false);
        }

        // With an empty list this pass changes no head, which keeps whatever
        // updateRewardView just drew.
        if (data.listRewardItem.Count > 0)
        {

            int data1 = data.listRewardItem.Count;
            int rewardNodeListsize = data1;
            int itemCount = 0;
            for (int i = 0; i < rewardNodeListsize; ++i)
            {
                RewardItems node = data.listRewardItem[i];

                if (node.ItemID <= 0 || node.ItemCount <= 0)
                {
                    continue;
                }

                ++itemCount;
                if (i < size)
                {
                    uiItemArray[i].gameObject.SetActive(true);
                    // The list entries use their own numeric types, so the ID and count are cast
                    // to int before they reach the head.
                    uiItemArray[i].SetData((GameItemType)node.ItemType, (int)node.ItemID, true, -1, (int)node.ItemCount, 0, 0, false, false, 0);
                }
                else
                {
                    GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject(i_gridRewardPreview.transform, (GameItemType)node.ItemType, (int)node.ItemID, (int)node.ItemCount);
                    // Heads created in this pass use a scale of 0.8 on x and y, not the 0.7 used
                    // by the struct-based pass.
                    itemObj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    itemObj.transform.localPosition = Vector3.zero;
                    itemObj.SetActive(true);

                    if (!itemObj.GetComponent<UIDragPanelOptimiseContent>())
                    {
                        UIDragPanelOptimiseContent dragPanelItem = itemObj.AddComponent<UIDragPanelOptimiseContent>();
                        dragPanelItem.uiDragPanelOptimise = i_uiDragPanel;
                    }
                }
            }

            for (int i = rewardNodeListsize; i < size; ++i)
            {
                uiItemArray[i].gameObject.SetActive(false);
            }
            i_gridRewardPreview.Reposition();
        }


    }


    //Button on click
    private void GetRewardOnClick(GameObject go)
    {
        // The analytics event is sent before the claim. The row itself redraws later, when the
        // entity raises OnRewardStateUpdate.
        TalkingDataGA.OnEvent("2000");
        data.CollectReward();
    }

    private void RechargeOnClick(GameObject go)
    {
        // Jumps to the recharge window of the welfare window; shown only for unfinished
        // non-consume tiers.
        AllWndInstance.Instance.ActivityWelfareInstance.GotoRechargeWnd();
    }

}
