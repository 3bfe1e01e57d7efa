using UnityEngine;

/// <summary>
/// The turntable's panel for buying more turns: it shows the price of one turn and the turns left;
/// after a purchase the "got turns" note is shown. The prefab sets the fields.
/// </summary>
public class BuyTurntableTimesPanel : MonoBehaviour
{
	public GameObject DetailPanel;
	public UILabel UnitPriceLb;
	public UILabel TurntablRemainTimesLb;
	public GameObject GetTimesFact;
	// The number of turns to buy, shown in the panel.
	public UILabel BuyTimesLb;
	// Buys the turns shown (UIActivityTurntableWnd.RequestBuyTurnTimes checks the ingots and sends the buy).
	public GameObject BuyBtnObj;
	int _buyTimes = 1;

	void Awake()
	{
		UIEventListener.Get(BuyBtnObj).onClick = go => AllWndInstance.Instance.ActivityTurnTableWndInstance.RequestBuyTurnTimes(_buyTimes);
	}

	public int UnitPrice { get; private set; }

	public void SetUnitPrice(int price)
	{
		UnitPrice = price;
		if (UnitPriceLb != null)
		{
			UnitPriceLb.text = price.ToString();
		}
	}

	public void ShowDetialPanel()
	{
		_SetActive(DetailPanel, true);
	}

	public void HideDetailPanel()
	{
		_SetActive(DetailPanel, false);
	}

	// Prefills the panel with the turns missing for the spin asked for.
	public void SmartBuyTurntableTimesDisplay(int remainTimes, int wantedTimes)
	{
		int missing = wantedTimes - remainTimes;
		_buyTimes = missing > 0 ? missing : 1;
		if (BuyTimesLb != null)
		{
			BuyTimesLb.text = _buyTimes.ToString();
		}
	}

	public void ShowBuyTurntableGetTimesFact()
	{
		_SetActive(GetTimesFact, true);
	}

	static void _SetActive(GameObject go, bool active)
	{
		if (go != null)
		{
			go.SetActive(active);
		}
	}
}
