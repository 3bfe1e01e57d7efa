/*
 * Gift-code exchange page. Pressing Send passes the typed code to the server through
 * PlayerCellInvoker and clears the input field. When the server answers, OnResponeGiftBag copies
 * each returned drop into a RewardItems entry with the same ID, type and count. It then brings up
 * the reward window from the exchange-code window and shows the items as received rewards.
 * ShowLastGM refills the input with the player's LastGm string.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityExchangeCodeComp : ActivityScriptManager {
    public UIInput _gmInput;

    public GameObject SendBtn;

    /// <summary>
    /// Overridden with an empty body, so this page sets up no references of its own.
    /// </summary>
    public override void AddReference() {
    }

    /// <summary>
    /// The base listeners are wired first, then the Send button handler.
    /// </summary>
    public override void AddEventListener() {
        base.AddEventListener();
        UIEventListener.Get(SendBtn).onClick = OnSendBtnClick;
    }


    public override void Show() {
        base.Show();
        _gmInput.value = string.Empty;
        _gmInput.inputType = UIInput.InputType.Standard;
    }

    void OnSendBtnClick(GameObject go) {
        SendCode();
    }

    public void SendCode() {
        // With no local player the request is skipped, but the input is still cleared.
        if (Player.LocalPlayer != null) {
            PlayerCellInvoker.OnRequestGiftExchange(Player.LocalPlayer, _gmInput.value);
        }
        _gmInput.value = string.Empty;
        _gmInput.inputType = UIInput.InputType.Standard;
    }

    public void ShowLastGM() {
        _gmInput.value = Player.LocalPlayer.LastGm;
    }

    public void OnResponeGiftBag(List<BattleDropProperty> GiftRewardList) {
        List<RewardItems> rewardItemList = new List<RewardItems>();
        for (int i = 0; i < GiftRewardList.Count; ++i) {
            RewardItems item = new RewardItems();
            item.ItemCount = GiftRewardList[i].ItemCount;
            item.ItemID = GiftRewardList[i].ItemID;
            item.ItemType = GiftRewardList[i].ItemType;
            rewardItemList.Add(item);
        }

        // The reward popup is opened as a child of the exchange-code window before its data is
        // filled.
        AllWndInstance.Instance.UIExchangeCodeWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItemList, "", UIRewardShowViewComponent.TipType.GotReward, 0);
    }
}
