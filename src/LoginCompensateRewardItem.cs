/*
 * Drives one row of the login-compensation list. SetData reads the table row, the item data and
 * the player's per-ID compensation property, fills the labels and icon, and computes the reward
 * count and gold price from the shortfall. The row then shows one of three states: the free claim
 * button, the paid re-claim button, or a claimed marker. Each button sends a claim request with 0
 * or 1 as its last argument and opens the reward display with the computed count. DataUpdate later
 * re-reads only the received flags.
 */
using UnityEngine;

public class LoginCompensateRewardItem : MonoBehaviour
{
    public UILabel TitleLabel;
    public UILabel Label_Reward;
    public UILabel RewardDetailLabel;
    public UILabel GoldCost;
    public UITexture Icon;
    public UIButton BtnGet;
    public GameObject DoneRewardBtn;//奖励状态已领取
    public UIButton BtnGetAgain;//已经领取过，再次补领
    public UILabel BtnGetAgainCost;
    public GameObject scrollPanelTemp;
    public UIDragPanelOptimise uiDragPanel;
    public GameObject IconGameObject;
    private int mCostGoldNum;
    private int mCompensateID;//补偿活动的ID
    private int mGetRewardCount;//领取的奖励数量
    /// <summary>
    /// 1 shows the free claim, 2 shows only the paid claim, and any other value shows the claimed
    /// marker.
    /// </summary>
    private int mRewardState = 1;

    /// <summary>
    /// Called by the list after SetData; listeners are assigned with =, so calling it again on a
    /// reused row replaces them rather than stacking them.
    /// </summary>
    public void Init()
    {
        AddEventListener();
    }
    
    private void AddEventListener()
    {
        UIEventListener.Get(BtnGet.gameObject).onClick = _GetRewardOnClick;
        UIEventListener.Get(BtnGetAgain.gameObject).onClick = _GetAgainRewardOnClick;
    }

    public void SetData(int index,int ItemID)
    {
        mCompensateID = ItemID;
        LoginCompensateStruct loginCompensateItem = ViSealedDB<LoginCompensateStruct>.GetData(ItemID);
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(ItemID);

        ReceiveDataLoginCompensateProperty prop;
        uint id = (uint)ItemID;
        ViStreamUInt32 id32 = new ViStreamUInt32(id);
        Player.LocalPlayer.Property.LoginCompensatePropertyList.TryGetValue(id32, out prop);
        // If the table row, item data or property is missing, labels, price and state are left as
        // they were.
        if (loginCompensateItem != null && itemStruct != null && prop!=null)
        {
            // The shortfall is InitAddValue minus LastTotal, scaled by DoubleRate percent and
            // halved; e.g. InitAddValue 100, LastTotal 40, DoubleRate 150 gives 60 * 1.5 / 2 = 45,
            // truncated to int.
            mGetRewardCount = (int)((loginCompensateItem.InitAddValue - (int)prop.LastTotal) * (loginCompensateItem.DoubleRate / 100f)/2);
            TitleLabel.text = loginCompensateItem.Name;
            Label_Reward.text = loginCompensateItem.Note;
            RewardDetailLabel.text = loginCompensateItem.Name + "X" + mGetRewardCount.ToString();
            // The price is the scaled shortfall times DoubleInitValue over InitAddValue; with the
            // numbers above and DoubleInitValue 20 it is 90 * 20 / 100 = 18.
            mCostGoldNum = (int)((loginCompensateItem.InitAddValue - (int)prop.LastTotal) * (loginCompensateItem.DoubleRate / 100f)* loginCompensateItem.DoubleInitValue/loginCompensateItem.InitAddValue);
            GoldCost.text = mCostGoldNum.ToString();

            GameObject obj;
            // The compensation ID doubles as the item ID, and a new icon object is created under
            // IconGameObject on each call.
            obj = UICommonItemHeadComponent.CreateItemGameObject(IconGameObject.transform, GameItemType.GAME_ITEM_TYPE_ITEM, mCompensateID,
                    1);
            obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.SetActive(true);
            // The free claim takes precedence: the paid button appears only once FreeReceived is
            // non-zero.
            if (prop.FreeReceived == 0)//免费
            {
                mRewardState = 1;
            }
            else if (prop.BuyReceived == 0)//0表示未领取，1表示已领取
            {
                mRewardState = 2;
            }
            else
            {
                mRewardState = 0;
            }
            ShowRewardState(mRewardState);
        }
    }
    /// <summary>
    /// 领取一倍的奖励
    /// </summary>
    void _GetRewardOnClick(GameObject go)
    {
        // ID 4 cannot be claimed while Tili is at or above TiliTotalMax; a notice with text 3025
        // is shown and no request is sent.
        if (mCompensateID == 4 && Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliTotalMax.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3025).Name);//体力已满！
            return;
        }
        PlayerCellInvoker.PlayerRequestLoginCompensateReward(Player.LocalPlayer, (uint)mCompensateID, 0);
        // The reward display opens right after the request is sent, using the locally computed
        // count rather than a server reply.
        ShowRewardInterface();
    }
    /// <summary>
    /// 领取两倍的奖励
    /// </summary>
    void _GetAgainRewardOnClick(GameObject go)
    {
        if (mCompensateID == 4 && Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliTotalMax.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3025).Name);
            return;
        }
        PlayerCellInvoker.PlayerRequestLoginCompensateReward(Player.LocalPlayer, (uint)mCompensateID, 1);
        ShowRewardInterface();
    }

    /// <summary>
    /// 显示领取按钮的状态
    /// </summary>
    void ShowRewardState(int RewardState)
    {
        switch (RewardState)
        {
            case 1:
                BtnGet.gameObject.SetActive(true);
                BtnGetAgain.gameObject.SetActive(false);
                DoneRewardBtn.SetActive(false);
                break;
            case 2:
                BtnGet.gameObject.SetActive(false);
                BtnGetAgain.gameObject.SetActive(true);
                DoneRewardBtn.SetActive(false);
                break;
            default:
                BtnGet.gameObject.SetActive(false);
                BtnGetAgain.gameObject.SetActive(false);
                DoneRewardBtn.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Recomputes only the state, not the count, price or labels; with no property for the ID
    /// nothing changes.
    /// </summary>
    public void DataUpdate()
    {
        ReceiveDataLoginCompensateProperty prop;
        uint id = (uint)mCompensateID;
        ViStreamUInt32 id32 = new ViStreamUInt32(id);
        Player.LocalPlayer.Property.LoginCompensatePropertyList.TryGetValue(id32, out prop);
        if (prop != null)
        {
            if (prop.FreeReceived == 0)//免费
            {
                mRewardState = 1;
            }
            else if (prop.BuyReceived == 0)//0表示未领取，1表示已领取
            {
                mRewardState = 2;
            }
            else
            {
                mRewardState = 0;
            }
            ShowRewardState(mRewardState);
        }
    }

    public void ShowRewardInterface()
    {
        System.Collections.Generic.List<RewardItems> itemList = new System.Collections.Generic.List<RewardItems>();
        RewardItems rewardItemInfo = _CreateRewardsItems();
        itemList.Clear();
        itemList.Add(rewardItemInfo);
        // The reward window is pushed as a child of the compensation window before being filled
        // with the single item.
        AllWndInstance.Instance.LoginCompensateWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(itemList, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
    }

    private RewardItems _CreateRewardsItems()
    {
        return new RewardItems
        {
            ItemID = (uint) mCompensateID,
            ItemCount = (uint) mGetRewardCount,
            ItemType = 1,
        };
    }
}
