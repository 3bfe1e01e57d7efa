// Answers of the arena, round-fight and tower side windows (rank rewards, bought fights, round-fight rewards, the
// tower's sweep, reset and fight buffs): each claim or buy is written into the player's record as the request names it,
// which is the update these windows' code waits on. No prices or limits are kept here: the client checks them.
using System;
using System.Collections.Generic;

static class ArenaAnswers
{
	// The arena rank-reward row's claim: the record marks that reward row as taken.
	[Answer("PlayerRequestReceiveAreanTopReward")]
	static void ArenaTopReward(GameSession session, Request request)
	{
		session.Set("ArenaTopReawardList[" + (int)request.Args[0] + "] Value=1");
	}

	// A bought arena fight: one more in the record's count of today's buys.
	[Answer("BuyArenaCount")]
	static void BuyArenaCount(GameSession session, Request request)
	{
		session.Set("ArenaBuyCount " + (session.Record.Property.ArenaBuyCount.Value + 1));
	}

	// A round-fight week tier's reward claim (the tier box's window and the stage window): the record marks the tier taken.
	[Answer("PlayerRequestReceiveScoreReward")]
	static void RoundScoreReward(GameSession session, Request request)
	{
		session.Set("RoundWeekScoreRewardList[" + (uint)request.Args[0] + "] Value=1");
	}

	// The tower's reset (bought on the tower window): the price the client showed (the CostItemStruct row of the next buy,
	// as LocalPlayerControler.BuyCostItemStruct picks it) leaves the ingots, the record's tower run goes back to its first
	// floor, and one more reset is counted in today's buys.
	[Answer("PlayerRequestResetCraftFight")]
	static void ResetTower(GameSession session, Request request)
	{
		int rows = ViSealedDB<CostItemStruct>.Datas.Count;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.YuanBao,
			-ViSealedDB<CostItemStruct>.Data(Math.Min(session.Record.Property.CraftBuyCount.Value + 1, rows - 1)).CraftBuyCost);
		session.Set("CraftBattlePropertyList[1] EnemyIndex=1");
		session.Set("CraftBuyCount " + (session.Record.Property.CraftBuyCount.Value + 1));
	}

	// The tower's sweep: the floors from the record's floor up to the highest one it holds stars for (a normal sweep
	// stops the VIP row's CraftSweepValue floors short, as the sweep window tells), each a round with its stars and its
	// chest's items; the record's run moves past them. The buff window's free refreshes are none.
	[Answer("PlayerRequestCraftSweep")]
	static void TowerSweep(GameSession session, Request request)
	{
		PlayerReceiveProperty p = session.Record.Property;
		int floor = Math.Max(1, int.Parse(session.Record.Get("CraftBattlePropertyList[1].EnemyIndex"))), last = 0;
		foreach (var cleared in p.CraftSpacePropertyList.Array) last = Math.Max(last, (int)cleared.Key.Value);
		if ((byte)request.Args[0] == 0) last -= ViSealedDB<VipRewardStruct>.GetData((int)p.VIPLevel.Value).CraftSweepValue;
		List<ClearSpaceResultProperty> rounds = new List<ClearSpaceResultProperty>();
		for (; floor <= last; ++floor)
		{
			ReceiveDataCraftSpaceProperty cleared;
			p.CraftSpacePropertyList.TryGetValue(new ViStreamUInt32((uint)floor), out cleared);
			ClearSpaceResultProperty round = new ClearSpaceResultProperty { SpaceID = 186, Flag = 1, Star = cleared == null ? 0 : (int)cleared.MaxStar.Value };
			foreach (RewardItems item in BattleTowerAnswers.Chest(floor))
				round.BattleDropPropertyList.Add(GameSession.Drop(item.ItemType, item.ItemID, (int)item.ItemCount));
			rounds.Add(round);
		}
		session.Set("CraftBattlePropertyList[1] EnemyIndex=" + floor);
		session.Call("OnCraftSweepResult", rounds, 0);
	}

	// The buff window's paid refresh: the price (ConstValue.RefreshNeedMoney ingots) leaves, and the offer is replaced by
	// the shipped buffs (CraftSpaceBuffer rows), none bought. The window rebuilds its list on the list's first update,
	// so the new offer goes in the record first and reaches the client as the whole list at once.
	[Answer("PlayerRequestRefreshFightBuff")]
	static void RefreshTowerBuff(GameSession session, Request request)
	{
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -ConstValue.RefreshNeedMoney.Value);
		List<string> rows = new List<string>();
		foreach (var offer in session.Record.Property.CraftBuyBufferList.Array) rows.Add("-CraftBuyBufferList[" + offer.Key.Value + "]");
		int slot = 0;
		foreach (CraftSpaceBuffer buffer in ViSealedDB<CraftSpaceBuffer>.Datas)
			if (buffer.ID > 0) rows.Add("CraftBuyBufferList[" + ++slot + "] BufferID=" + buffer.ID + " BufferState=0");
		foreach (string row in rows) session.Record.Apply(row);
		System.IO.File.AppendAllText(Accounts.RoleFile(session.Account[2]), string.Join("\n", rows) + "\n");
		session.Set("CraftBuyBufferList");
	}

	// A tower fight buff bought (the buff window): the record's buff of that id is bought and its stars are paid.
	[Answer("PlayerRequestBuyFightBuff")]
	static void BuyTowerBuff(GameSession session, Request request)
	{
		uint id = (uint)request.Args[0];
		foreach (var offer in session.Record.Property.CraftBuyBufferList.Array)
			if (offer.Value.Property.BufferID.Value % 10000 == id)
			{
				CraftSpaceBuffer buffer = ViSealedDB<CraftSpaceBuffer>.GetData((int)id);
				session.Set("CraftBattlePropertyList[1] LeftStarCount=" + (int.Parse(session.Record.Get("CraftBattlePropertyList[1].LeftStarCount")) - buffer.NeedStarValue));
				session.Set("CraftBuyBufferList[" + offer.Key.Value + "] BufferState=" + (int)ReceiveDataCraftBufferState.CRAFT_BUFFER_STATE_END);
			}
	}
}
