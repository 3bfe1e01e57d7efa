/*
 * Gathers many purchase, refresh and reset prices into one record, one integer each, with no
 * nested types or arrays.
 */
using UnityEngine;

public class CostItemStruct : ViSealedData
{
	public int BoxBuySingle;
	public int MentalRefreshCost;
	public int RoundFightBuyCost;
	public int WudaoFightReceiveCost;
	public int EliteSpaceBuyCost;
	public int ArenaBuyCost;
	public int MentalBuyCost;
	/// <summary>
	/// Six ...ShopRefreshCost prices start here, one per shop; three more Refresh...ShopCost prices
	/// appear further down.
	/// </summary>
	public int NormalShopRefreshCost;
	public int ArenaShopRefreshCost;
	public int CrafShopRefreshCost;
	public int SwordShopRefreshCost;
	public int WudaoShopRefreshCost;
	public int HeroShopRefreshCost;
	public int CraftBuyCost;
	/// <summary>
	/// Seven Acticity...BuyCost prices follow in a row, one per activity.
	/// </summary>
	public int ActicityBossBuyCost;
	public int ActicityThiefBuyCost;
	public int ActicityMoneyBuyCost;
	public int ActicityPosionBuyCost;
	public int ActicityTongRenBuyCost;
	public int ActicityFlowerBuyCost;
	public int ActicityGouYuBuyCost;
	public int AdventureFinishCost;
	public int RefreshBossShopCost;
	public int RefreshFactionShopCost;
	public int RefreshRoundFightShopCost;
	public int WudaoFightBuyCost;
	public int FactionFightBuyCost;
	public int BossSweepBuyReset;
}
