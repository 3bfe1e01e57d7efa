/*
 * Shows a weekly VIP pack with its title, discount, price, remaining buys and buy button. Buy
 * counts come from the player's weekly buy list, keyed by pack id. Affordability compares the
 * price with the player's YuanBao, and the item listens to YuanBao so it redraws when the balance
 * changes. Pressing buy stores the pack's reward in the VIP window and then sends the purchase
 * request; the page's popup reads that reward once the server updates the buy list.
 */
using UnityEngine;

public class UIVIPWeeklyPackItem : UIVIPPackItem
{
	private const int UITEXT_VIP_BONUS_PACK = 1633;
	private const int UITEXT_VIP_LEFT_BUY_COUNT = 1634;
	private const int UITEXT_VIP_VALID_LEVEL = 1635;
	private const int UITEXT_COMMON_DISCOUNT = 479;

	public UIButton btnBuy;
	public UILabel labelBuyEnable;
	public UILabel labelBuyDisable;
	public GameObject goDiscount;
	public UILabel labelDiscount;
	public UILabel labelTip;
	public UILabel labelPrice;

	private int Init_Point_Num;
	private int Invalid_Point_Num = -1;

	private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

	protected override void updateView()
	{
		base.updateView();

		labelPackLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(UITEXT_VIP_BONUS_PACK).Name, _data.showVIPLevel);
        // The discount is stored in tenths; for example, 85 shows as 8.5 followed by the discount
        // text.
        labelDiscount.text = string.Format("{0}{1}", _data.buyDiscount / 10.0f, ViSealedDB<UITextStruct>.Data(UITEXT_COMMON_DISCOUNT).Name);
        // NGUI color markup shows the price in red when the player cannot afford it.
        labelPrice.text = isCanAfford() ? string.Format("{0}", _data.buyPrice) : string.Format("[ff0000]{0}[-]", _data.buyPrice);

		if (_data.isQulified)
		{
			int currentBought = getWeeklyPackBuyCount(_data.packID);
			// For example, a maximum of 3 with 1 bought leaves 2. When none are left, the pack is
			// marked as collected and the button is disabled.
			int leftBuyCount = _data.buyMaxCount - currentBought;
			if (leftBuyCount > 0 && currentBought != Invalid_Point_Num)
			{
				data.isCanBuy = isCanAfford();
				btnBuy.isEnabled = isCanAfford();
				NGUITools.SetActive(labelBuyEnable.gameObject, isCanAfford());
				NGUITools.SetActive(labelBuyDisable.gameObject, !isCanAfford());
                labelTip.text = string.Format(ViSealedDB<UITextStruct>.Data(UITEXT_VIP_LEFT_BUY_COUNT).Name, leftBuyCount);
			}
			else
			{
				data.isCanBuy = false;
                data.isCollected = true;
                btnBuy.isEnabled = false;
				NGUITools.SetActive(labelBuyEnable.gameObject, false);
				NGUITools.SetActive(labelBuyDisable.gameObject, true);
                labelTip.text = string.Format(ViSealedDB<UITextStruct>.Data(UITEXT_VIP_LEFT_BUY_COUNT).Name, 0);
			}
		}
		else 
		{
			data.isCanBuy = false;
			btnBuy.isEnabled = false;
			NGUITools.SetActive(labelBuyEnable.gameObject, false);
			NGUITools.SetActive(labelBuyDisable.gameObject, true);
            // The player is not yet qualified, so the tip shows the level needed to buy.
            labelTip.text = string.Format(ViSealedDB<UITextStruct>.Data(UITEXT_VIP_VALID_LEVEL).Name, _data.showVIPLevel);
		}
	}

	private int getWeeklyPackBuyCount(int packID)
	{
		ViStreamUInt32 vipLevelKey = new ViStreamUInt32((uint)packID);
		ReceiveDataUInt8Property buyCount;

		if (Player.LocalPlayer.Property.VipWeekBuyList.TryGetValue(vipLevelKey, out buyCount))
		{
			return (int)buyCount.Value;
		}

		// A pack with no entry counts as 0 bought.
		return Init_Point_Num;
	}

	protected override void addEventListener()
	{
		base.addEventListener();

		EventDelegate.Set(btnBuy.onClick, onBuy);
		Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallback, onYuanBaoUpdate);
	}

	private void onBuyPointUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		updateView();
	}

	protected override void removeEventListener()
	{
		base.removeEventListener();

		_yuanBaoUpdateCallback.End();
	}

	private void onYuanBaoUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		updateView();
	}

	private void onBuy()
	{
		// This must happen before the request, because the popup shown on the buy-list update
		// reads this reward.
		AllWndInstance.Instance.VIPWndInstance.currentWeeklyReward = data.reward;
		PlayerCellInvoker.PlayerRequestBuyVipWeekPackage(Player.LocalPlayer, (uint)_data.packID);
	}

	private bool isCanAfford()
	{
		// The pack is affordable when its price is no more than the current YuanBao balance.
		return data.buyPrice <= (long)Player.LocalPlayer.Property.YuanBao ? true : false;
	}
}
