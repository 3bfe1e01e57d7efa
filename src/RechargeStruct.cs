/*
 * Describes one recharge tier: RMB amount, first-time and regular reward money, VIP experience,
 * notes, icon and two integer markers.
 */
using UnityEngine;

public class RechargeStruct : ViSealedData
{
	public int RechargeRMB;
	public int FirstRewardMoney;
	public int RewardMoney;
	public int AddVipExp;
	public string FristRechargeNote;
	public string RechargeNote;
	public string RechargeIconName;
	public int IsHot;
	public int IsRecommend;
}
