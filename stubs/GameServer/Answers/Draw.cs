// Answers of the draw group (draw cards, red packets, the seven-day selection buy, sharing, the planet): the messages
// that these windows' code waits for, built from the request, the player file and the game's data rows.
// What a draw or a claim would change in the record is the server's rule, which is not kept here, but for a paid draw's
// price, which leaves; a planet market buy
// changes it by what it asks (its goods arrive, its price leaves), as a lucky wheel spin (its turns leave, its prizes and
// score arrive) and a cornucopia stage box's claim (its reward arrives, the box is marked taken) do; the cornucopia's rank
// is answered here too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

static class DrawAnswers
{
	// A draw of lottery L, COUNT cards (Player.OnPlayerBuyItems opens the draw reward window with the pools it names):
	// the drop-pool rows of the lottery's group (BaseGroupID for one card, MultiGroupID for ten), in row order, at most
	// COUNT of them; no row of the group, no card (the client shows its notice). The draw's ingots leave as the card showed
	// them (UIDrawCardItemNew: one card free while the record's row of its drop type has a free draw and no wait left,
	// else SingleCost; ten MultipleCost).
	[Answer("PlayerRequestBuyItems")]
	static void BuyItems(GameSession session, Request request)
	{
		LotteryStruct lottery = ViSealedDB<LotteryStruct>.GetData((int)(uint)request.Args[0]);
		uint count = (uint)request.Args[1];
		ReceiveDataDropItemProperty drop;
		bool free = lottery != null && count == 1 && session.Record.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32((uint)lottery.DropType), out drop)
			&& drop.LeftFreeCount.Value > 0 && drop.NextRecoverTime.Value / 100 <= (ulong)GameSession.ServerTime() / 100;
		if (lottery != null && !free) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -(count > 1 ? lottery.MultipleCost : lottery.SingleCost));
		int group = lottery == null ? 0 : count > 1 ? lottery.MultiGroupID : lottery.BaseGroupID;
		List<int> pools = new List<int>();
		foreach (DropPool pool in ViSealedDB<DropPool>.Datas)
			if (group != 0 && pool.DropGroupID == group && pools.Count < count) pools.Add(pool.ID);
		session.Call("OnPlayerBuyItems", pools);
		foreach (int id in pools)
			if (ViSealedDB<DropPool>.GetData(id).ItemType.Value == (int)GameItemType.GAME_ITEM_TYPE_HERO) { HeroCountRedPackets(session); break; }
	}

	// A hero drawn: the hero-count red packets (HongbaoStruct rows of that type) whose mark the record's heroes reach
	// are broadcast in the player's name (Player.OnNotifyPlayerBroadMessage opens the red-packet banner); Parameter4
	// names the packet's row.
	static void HeroCountRedPackets(GameSession session)
	{
		PlayerReceiveProperty p = session.Record.Property;
		foreach (HongbaoStruct packet in ViSealedDB<HongbaoStruct>.Datas)
			if (packet.m_HongbaoType.Value == (int)HongbaoType.HONGBAO_TYPE_HERO_COUNT && p.ServantInPlayerPropertyList.Count >= packet.m_Condition)
				session.Call("OnNotifyPlayerBroadMessage", new NoticeMessage { NoticeID = (uint)packet.m_NoticeID, Parameter1 = p.RoleName.Value,
					Parameter2 = p.ServantInPlayerPropertyList.Count.ToString(), Parameter3 = string.Empty, Parameter4 = packet.ID.ToString() });
	}

	// A planet market buy (its slot, how many): that many of the slot's goods arrive for as many times its price in
	// ingots (as ApplanetBuyWnd counts it), and the record's row counts them bought, which the market waits for.
	[Answer("BuyBlackShopItem")]
	static void BuyBlackShopItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint slot = (uint)request.Args[0];
		int count = (int)(uint)request.Args[1];
		ReceiveDataBlackShopItemProperty row;
		if (!session.Record.Property.BlackShopItemPropertyList.TryGetValue(new ViStreamUInt16((ushort)slot), out row)) return;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -row.ItemNowPrice.Value * count);
		session.Give((GameItemType)row.ItemType.Value, (int)row.ItemID.Value, row.ItemCount.Value * count);
		session.Set("BlackShopItemPropertyList[" + slot + "] BuyCount=" + (row.BuyCount.Value + count));
	}

	// A red packet opened: its row's item and count (UIRedPacketComponent.GetRedPacketReward shows them).
	[Answer("PlayerRequestHongbao")]
	static void Hongbao(GameSession session, Request request)
	{
		HongbaoStruct packet = ViSealedDB<HongbaoStruct>.GetData((int)((uint)request.Args[0] % 1000));
		session.Call("OnResponeHongbao", packet == null ? 0 : 1, packet == null ? 0 : packet.m_ItemID, packet == null ? 0 : packet.m_ItemCount);
	}

	// A spin of the lucky wheel (how many turns): turn i stops on the wheel's prize i (the config's drop group, in row
	// order, round the wheel); OnResponeTurnable names each stop by its place on the wheel, the last one the stop it
	// shows, with the prizes, which arrive; the record's wheel row spends the turns and adds the config's TurnScore a
	// turn (as the client counts the score gained).
	[Answer("PlayerRequestTurnable")]
	static void Turnable(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint turns = (uint)request.Args[0];
		TurntableDataProperty config = Turntable();
		ReceiveDataPlayerTurntableProperty row = session.Record.Property.PlayerTurntableList[0].Property;
		List<DropPool> prizes = ViSealedDB<DropPool>.Datas.FindAll(pool => pool.DropGroupID == config.DropGroupID);
		if (prizes.Count == 0 || row.TurnTimes.Value < turns) return;
		List<uint> stops = new List<uint>();
		List<RewardItems> items = new List<RewardItems>();
		for (int i = 0; i < turns; ++i)
		{
			DropPool prize = prizes[i % prizes.Count];
			stops.Add((uint)(i % prizes.Count));
			items.Add(new RewardItems { ItemType = prize.ItemType.Value, ItemID = (uint)prize.ItemID, ItemCount = (uint)prize.ItemCount });
		}
		session.Give(items);
		session.Set("PlayerTurntableList[0] TurnTimes=" + (row.TurnTimes.Value - turns) + " Score=" + (row.Score.Value + turns * (uint)config.TurnScore));
		session.Call("OnResponeTurnable", stops, items);
	}

	/// <summary>The lucky wheel's config (www/activities.json, the wheel's action type 18).</summary>
	static TurntableDataProperty Turntable()
	{
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "www", "activities.json"))))
			return doc.RootElement.GetProperty("18").GetProperty("Turntable").Deserialize<TurntableDataProperty>(new JsonSerializerOptions { IncludeFields = true });
	}

	// A cornucopia stage box claimed (its draw count): the stage's reward (CornucopiaTimesStageStruct's
	// TimesStageRewardID, the reward the box previews) is given and shown, and the record marks the box taken (1).
	[Answer("RequestReceiveCornucopiaStageReward")]
	static void CornucopiaStageReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint stage = (uint)request.Args[0];
		CornucopiaTimesStageStruct row = ViSealedDB<CornucopiaTimesStageStruct>.GetData((int)stage);
		if (row == null || session.Record.Property.CornucopiaDrawCount.Value < stage) return;
		List<RewardItems> items = GameSession.RewardItemsOf(row.TimesStageRewardID.Data);
		session.Give(items);
		session.Set("CornucopiaRewardList[" + stage + "] Value=1");
		session.Call("OnResponeGiftRewardItemList", items);
	}

	// The cornucopia's score rank (RankType.Cornucopia): on this server of one player, the player is first with the
	// record's cornucopia score; the client takes the list's first entry off as the player's own.
	[Answer("PlayerRequestRankTopList")]
	static void CornucopiaRank(GameSession session, Request request)
	{
		if ((byte)request.Args[0] != RankType.Cornucopia) return;
		PlayerReceiveProperty p = session.Record.Property;
		CornucopiaRankProperty own = new CornucopiaRankProperty { CornucopiaScore = p.CornucopiaScore.Value, FightPower = (int)p.FightPower.Value,
			PlayerID = session.PlayerId, PlayerLevel = p.Level.Value, PlayerName = p.RoleName.Value, ShowHeroID = p.FollowServantId.Value, VipLevel = p.VIPLevel.Value };
		session.Call("OnResponePlayerCornucopiaRankList", 1, new List<CornucopiaRankProperty> { own, own });
	}
}
