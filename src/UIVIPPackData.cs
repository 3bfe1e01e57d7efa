/*
 * Holds the data for one VIP pack, filled by the reward page and read by the daily and weekly item
 * views.
 */
using UnityEngine;

public class UIVIPPackData
{
	public RewardStruct reward;
	private int _showVIPLevel;

	public bool isCollected { get; set; }
	public bool isQulified { get; set; }
	public PackType type { get; set; }

	/// <summary>
	/// For daily packs this is the pack's VIP level; for weekly packs it is the level needed to
	/// buy.
	/// </summary>
	public int showVIPLevel 
	{
		get 
		{
			return _showVIPLevel;
		}
		set 
		{
			_showVIPLevel = value;
		}
	}

	public int packID { get; set; }

	public int buyDiscount { get; set; }

	public int buyPrice { get; set; }

	public uint rewardID { get; set; }

    public int buyMaxCount { get; set; }

	public bool isCanBuy { get; set; }

    public enum PackType 
	{
		Daily,
		Weekly
	}
}
