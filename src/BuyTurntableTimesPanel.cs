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
