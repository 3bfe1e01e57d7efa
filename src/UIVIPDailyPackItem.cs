/*
 * Shows the daily VIP pack. When the player qualifies, it offers a collect button; otherwise it
 * offers a deposit button and shows how much must still be deposited to reach the pack's level.
 * Collecting sends a request to the server and attaches a one-shot listener on the daily-received
 * property. When that property changes, the item shows the reward popup, re-reads the collected
 * state and redraws.
 */
using UnityEngine;

public class UIVIPDailyPackItem : UIVIPPackItem
{
	public UIButton btnCollect;
	public UIButton btnDeposit;
	public UILabel labelNextLevelTip;
	public UILabel labelCollectEnable;
	public UILabel labelCollectDisable;

	private ViAsynCallback<ViReceiveDataNode, object> _dailyPackReceived = new ViAsynCallback<ViReceiveDataNode, object>();

	protected override void updateView()
	{
		base.updateView();

		if (_data.isQulified)
		{
			btnCollect.gameObject.SetActive(true);
			// Once the pack is collected, the button stays visible but disabled, and the label
			// pair swaps to the disabled text.
			btnCollect.isEnabled = !_data.isCollected;
			NGUITools.SetActive(labelCollectEnable.gameObject, !_data.isCollected);
			NGUITools.SetActive(labelCollectDisable.gameObject, _data.isCollected);

			btnDeposit.gameObject.SetActive(false);
			labelNextLevelTip.gameObject.SetActive(false);
		}
		else
		{
			btnCollect.gameObject.SetActive(false);
			btnDeposit.gameObject.SetActive(true);
			labelNextLevelTip.gameObject.SetActive(true);
			labelNextLevelTip.text = string.Format(ViSealedDB<UITextStruct>.Data(1632).Name, getDepositNeed(_data.showVIPLevel));
		}

		labelPackLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1631).Name, _data.showVIPLevel);
	}

	protected override void addEventListener()
	{
		base.addEventListener();

		EventDelegate.Set(btnCollect.onClick, onCollect);
		EventDelegate.Set(btnDeposit.onClick, onDeposit);
	}

	private void onDailyPackReceived(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		// The listener is detached at once, so later changes to the property do not open the popup
		// again.
		_dailyPackReceived.End();
		showReceiveReward();
        // The collected state is taken from the server value, not assumed; only the value
        // Collected (1) marks the pack as collected.
        data.isCollected = Player.LocalPlayer.Property.VipDailyReceived == (byte)VIPDailyRewardState.Collected;
		updateView();
	}

	private void onCollect()
	{
		// Ending first drops any listener left from an earlier click, so at most one listener is
		// pending.
		_dailyPackReceived.End();
		Player.LocalPlayer.Property.VipDailyReceived.CallbackList.Attach(_dailyPackReceived, onDailyPackReceived);
		PlayerCellInvoker.PlayerRequestReceiveVipDailyReward(Player.LocalPlayer);
	}

	private void onDeposit()
	{
		AllWndInstance.Instance.ActivityWelfareInstance.GotoRechargeWnd();
	}

	protected override void removeEventListener()
	{
		base.removeEventListener();

		EventDelegate.Remove(btnCollect.onClick, onCollect);
		EventDelegate.Remove(btnDeposit.onClick, onDeposit);

		// Drops a pending collect listener so that a destroyed item is not called back.
		_dailyPackReceived.End();
	}

	private long getDepositNeed(int level)
	{
		// The amount still to deposit is the level's MinNeedMoney minus the current VipExp; for
		// example, 500 minus 320 gives 180.
		return getLevelNeedDeposit(level) - Player.LocalPlayer.Property.VipExp.Value;
	}

	private long getLevelNeedDeposit(int level)
	{
		return getVRS(level).MinNeedMoney;
	}

    private VipRewardStruct getVRS(int vipLevel)
    {
        return ViSealedDB<VipRewardStruct>.Data(vipLevel);
    }

	/// <summary>
	/// These values match the byte stored in the VipDailyReceived property.
	/// </summary>
	public enum VIPDailyRewardState
	{
		Qualified = 0,
		Collected = 1
	}
}
