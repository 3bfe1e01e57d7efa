/*
 * Panel where the player types an exchange code. Send passes the input text to the gift-exchange
 * request and closes the resident window, while Close only closes it. OnResponeGiftBag turns the
 * returned drops into reward entries and opens the reward display. Every Show clears, focuses and
 * resets the input.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIExchangeCodeWndComponent : BaseSubPanelComp
{
    private UIInput _gmInput;

    GameObject CloseBtn;
    GameObject SendBtn;

    public override void Show()
    {
        base.Show();
        _Show();
    }

    public override void AddReference()
    {
        SendBtn = transform.Find("AnchorCenter/Buttons/SendBtn").gameObject;
        CloseBtn = transform.Find("AnchorCenter/Buttons/CloseBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(SendBtn).onClick = OnSendBtnClick;
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
    }

    private void Awake()
    {
        // Awake caches the input field before any Show, and _Show needs that field.
        _gmInput = transform.Find("AnchorCenter/Text/Input").GetComponent<UIInput>();
        transform.localPosition = new Vector3(0, 0, -1000f);
    }

    private void OnCloseBtnClick(GameObject go)
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ExchangeCode);
    }

    private void OnSendBtnClick(GameObject go)
    {
        SendCode();
    }

    public void SendCode()
    {
        // The request goes out only when a local player exists, but the window closes in both
        // cases.
        if (Player.LocalPlayer != null)
        {
            PlayerCellInvoker.OnRequestGiftExchange(Player.LocalPlayer, _gmInput.value);
        }

        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ExchangeCode);
    }

    public void ShowLastGM()
    {
        // Requires Player.LocalPlayer to be non-null.
        _gmInput.value = Player.LocalPlayer.LastGm;
    }

    private void _Show()
    {
        _gmInput.isSelected = true;
        _gmInput.value = string.Empty;
        _gmInput.inputType = UIInput.InputType.Standard;
    }

    /// <summary>
    /// 响应GM请求礼包物品
    /// </summary>
    public void OnResponeGiftBag(List<BattleDropProperty> GiftRewardList)
    {
        List<RewardItems> rewardsItems = new List<RewardItems>();
        // Copies each drop's count, ID and type in order. An empty list still opens the reward
        // view, with no entries.
        for (int i = 0; i < GiftRewardList.Count; i++)
        {
            RewardItems newRewardItem;

            newRewardItem = new RewardItems();
            newRewardItem.ItemCount = GiftRewardList[i].ItemCount;
            newRewardItem.ItemID = GiftRewardList[i].ItemID;
            newRewardItem.ItemType = GiftRewardList[i].ItemType;

            rewardsItems.Add(newRewardItem);
        }

        AllWndInstance.Instance.UIExchangeCodeWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardsItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0); // 显示奖励界面
    }
}
