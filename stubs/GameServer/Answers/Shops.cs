// Answers of the shops group (tasks, sign-in, activities, recharge, draw cards, stores): the messages that these
// windows' code waits for, built from the request, the player file and the server's activity config
// (www/activities.json: the activities it runs, by action type, the daily recharge, the festivals and the cornucopia, as the game's own *Property classes).
// A buy, an exchange or a draw changes the record by what it asks: its goods arrive and its price leaves
// (GameSession.Give). A task's, the achievement's, a single charge's, the first charge's and the compensation's claim
// is marked claimed in the record and its reward (the row the client shows for it) given; where the client does not
// show that reward itself, the generic reward list (OnResponeGiftRewardItemList) shows it. Other claims are logged;
// what they would change is the server's rule, which is not kept here, except where the client's code waits for that
// change of the record before it goes on (the online reward, the VIP daily pack and the cards' daily claims, the
// wheel's bought turns, the discount store's welfare step).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

static class ShopsAnswers
{
	static int s_orders;

	// UIRechargeWnd.Charge asks for a charge order; OnResponeChargeList hands it to the payment SDK. There is no
	// order server standing in, so the order address is empty and the client goes straight to the SDK's payment.
	[Answer("PlayerRequestChargeList")]
	static void ChargeList(GameSession session, Request request)
	{
		string order = string.Format("{0}-{1}-{2}", session.PlayerId, request.Args[0], ++s_orders);
		session.Call("OnResponeChargeList", string.Empty, order, string.Empty);
	}

	// The activity button waits for the opening-rank activities (RankActivityManger.CheckHasRankActivity opens the
	// welfare window with them). The player file keeps none, so the list is empty and the welfare window opens
	// without rank tabs.
	[Answer("PlayerRequestActivityRankData")]
	static void ActivityRankData(GameSession session, Request request)
	{
		session.Call("OnResponePlayerActivityRankData", new List<ActicityRankProperty>());
	}

	// An activity panel asks for its config by action type; the config of the activities the server runs comes from
	// www/activities.json (the player's own state, e.g. SingleChargeRewardList, is in the player record).
	[Answer("PlayerRequestActionConfig")]
	static void ActionConfig(GameSession session, Request request)
	{
		uint type = (uint)request.Args[0];
		JsonElement action;
		if (!Activities().TryGetProperty(type.ToString(), out action)) return;
		ActionHeaderProperty header = action.GetProperty("Header").Deserialize<ActionHeaderProperty>(Json);
		UInt64 timeStamp = (UInt64)GameSession.ServerTime();
		JsonElement config;
		if (action.TryGetProperty("SingleCharge", out config))
			session.Call("OnResponeSingleChargeRewardConfig", (byte)1, type, timeStamp, header, config.Deserialize<List<SingleChargeRewardProperty>>(Json));
		if (action.TryGetProperty("Turntable", out config))
			session.Call("OnResponeTurnableConfig", (byte)1, type, timeStamp, config.Deserialize<TurntableDataProperty>(Json));
		if (action.TryGetProperty("LevelLimitChargeGift", out config))
			session.Call("OnResponeLevelLimitChargeGiftConfig", (byte)1, type, timeStamp, config.Deserialize<List<LevelLimitChargeGiftDataProperty>>(Json));
	}

	// The daily recharge button (and its window) waits for the activity and its levels.
	[Answer("PlayerRequestActivityDailyRecharge")]
	static void ActivityDailyRecharge(GameSession session, Request request)
	{
		JsonElement daily;
		if (!Activities().TryGetProperty("DailyRecharge", out daily)) return;
		List<DaliyRechargeLevel> levels = new List<DaliyRechargeLevel>();
		foreach (JsonElement l in daily.GetProperty("Levels").EnumerateArray())
		{
			DaliyRechargeLevel level = new DaliyRechargeLevel { NeedRMBMin = l.GetProperty("NeedRMBMin").GetUInt32(), RewardItemsList = new RewardItemsList() };
			int i = 0;
			foreach (JsonElement item in l.GetProperty("RewardItems").EnumerateArray())
				level.RewardItemsList[i++] = item.Deserialize<RewardItems>(Json);
			levels.Add(level);
		}
		session.Call("OnResponePlayerActivityDailyRecharge", daily.GetProperty("Property").Deserialize<DailyRechargeProperty>(Json), levels);
	}

	// The cornucopia button shows while the cornucopia runs; its window shows the money in its pool.
	[Answer("PlayerRequestCornucopiaData")]
	static void CornucopiaData(GameSession session, Request request)
	{
		JsonElement cornucopia;
		if (Activities().TryGetProperty("Cornucopia", out cornucopia))
			session.Call("OnResponePlayerCornucopiaData", cornucopia.GetProperty("Data").Deserialize<List<CornucopiaDataProperty>>(Json));
	}

	// A cornucopia draw (0: one, else ten; with the double card or not): the rows of the drop group its window previews
	// (SpecialRewardStruct 1200, as UICornucopiaWndComponent reads it), in row order, at most one a draw, twice their
	// count with the double card (UICornucopiaWnd.CornucopiaDoubleRewardCardID, a card a draw, as the window counts
	// them); the draw's ingots (ConstValue) leave, the rewards arrive and the record counts the draws;
	// OnResponeGiftRewardItemList shows them.
	[Answer("PlayerRequestCornucopiaDrawReward")]
	static void CornucopiaDraw(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int draws = (byte)request.Args[0] == 0 ? 1 : 10, times = (byte)request.Args[1] == 1 ? 2 : 1;
		int group = ViSealedDB<SpecialRewardStruct>.GetData(1200).NormalDropNodeList[0].DropGroupID;
		List<RewardItems> rewards = new List<RewardItems>();
		foreach (DropPool pool in ViSealedDB<DropPool>.Datas)
			if (pool.DropGroupID == group && rewards.Count < draws)
				rewards.Add(new RewardItems { ItemType = pool.ItemType.Value, ItemID = (uint)pool.ItemID, ItemCount = (uint)(pool.ItemCount * times) });
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -(draws == 1 ? ConstValue.CornuCopia1Cost.Value : ConstValue.CornuCopia10Cost.Value));
		if (times == 2) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, 105, -draws);
		session.Give(rewards);
		session.Set("CornucopiaDrawCount " + (session.Record.Property.CornucopiaDrawCount.Value + draws));
		session.Call("OnResponeGiftRewardItemList", rewards);
	}

	[Answer("PlayerRequestCornucopiaMoney")]
	static void CornucopiaMoney(GameSession session, Request request)
	{
		JsonElement cornucopia;
		if (Activities().TryGetProperty("Cornucopia", out cornucopia))
			session.Call("OnResponePlayerCornucopiaMoney", cornucopia.GetProperty("PoolMoney").GetInt32());
	}

	// The main window's festival buttons wait for the festivals that run, each with its exchanges.
	[Answer("PlayerRequestRechargeFestivalData")]
	static void RechargeFestivalData(GameSession session, Request request)
	{
		List<RechargeFestivalProperty> list = Festivals();
		if (list != null) session.Call("OnResponePlayerRechargeFestivalData", list);
	}

	/// <summary>The festivals that run (www/activities.json), each with its exchanges; null when none runs.</summary>
	static List<RechargeFestivalProperty> Festivals()
	{
		JsonElement festivals;
		if (!Activities().TryGetProperty("Festivals", out festivals)) return null;
		List<RechargeFestivalProperty> list = new List<RechargeFestivalProperty>();
		foreach (JsonElement f in festivals.EnumerateArray())
		{
			RechargeFestivalProperty festival = new RechargeFestivalProperty
			{
				ID = f.GetProperty("ID").GetInt32(), Banner = f.GetProperty("Banner").GetString(), Icon = f.GetProperty("Icon").GetString(),
				IconNote = f.GetProperty("IconNote").GetString(), Picture = f.GetProperty("Picture").GetString(),
				StartTime = f.GetProperty("StartTime").GetInt64(), StartEnd = f.GetProperty("StartEnd").GetInt64()
			};
			foreach (JsonElement e in f.GetProperty("ExchangeNodeList").EnumerateArray())
			{
				RechargeFestivalNode node = new RechargeFestivalNode { ID = e.GetProperty("ID").GetInt32(), Times = e.GetProperty("Times").GetInt32() };
				int i = 0;
				foreach (JsonElement item in e.GetProperty("NeedItems").EnumerateArray()) node.NeedItems[i++] = item.Deserialize<RewardItems>(Json);
				i = 0;
				foreach (JsonElement item in e.GetProperty("GetItems").EnumerateArray()) node.GetItems[i++] = item.Deserialize<RewardItems>(Json);
				festival.ExchangeNodeList.Add(node);
			}
			list.Add(festival);
		}
		return list;
	}

	// A festival exchange (festival rid, its exchange in count): the exchange's needed items leave, its items arrive,
	// and the record counts it under festival * 100 + exchange (RechargeExchangePropertyList), which the festival
	// window redraws on.
	[Answer("PlayerRequestRechargeFestivalExchange")]
	static void RechargeFestivalExchange(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int festivalId = (int)request.Args[0], nodeId = (int)request.Args[1];
		RechargeFestivalProperty festival = Festivals().Find(f => f.ID == festivalId);
		RechargeFestivalNode node = festival.ExchangeNodeList.Find(e => e.ID == nodeId);
		for (int i = 0; i < (int)NeedItemsList.COUNT; ++i)
		{
			if (node.NeedItems[i].ItemCount > 0) session.Give((GameItemType)node.NeedItems[i].ItemType, (int)node.NeedItems[i].ItemID, -(int)node.NeedItems[i].ItemCount);
			if (node.GetItems[i].ItemCount > 0) session.Give((GameItemType)node.GetItems[i].ItemType, (int)node.GetItems[i].ItemID, (int)node.GetItems[i].ItemCount);
		}
		uint key = (uint)(festivalId * 100 + nodeId);
		ReceiveDataRechargeExchangeProperty done;
		session.Record.Property.RechargeExchangePropertyList.TryGetValue(new ViStreamUInt32(key), out done);
		session.Set("RechargeExchangePropertyList[" + key + "] ExchangeTime=" + (done == null ? 1 : done.ExchangeTime.Value + 1));
	}

	// A store row bought (the hero store's slot, the discount store's index: the key of the record's row in that list):
	// the row's goods (its MarketShopStruct row's item at the row's RandomIndex) arrive, their costs leave, and the row
	// is marked bought, which the store redraws on.
	static void BuyMarketRow(GameSession session, string list, uint key)
	{
		string row = list + "[" + key + "]";
		MarketShopStruct shop = ViSealedDB<MarketShopStruct>.GetData(int.Parse(session.Record.Get(row + ".TemplateID")));
		MarketShopStruct.ShopItemNode goods = shop.ShopItemNodeList[int.Parse(session.Record.Get(row + ".RandomIndex"))];
		foreach (MarketShopStruct.CostNeedNode cost in goods.CostNeedNodeList)
			if (cost != null && cost.ItemID != 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, cost.ItemID, -cost.ItemCount);
		session.Give((GameItemType)goods.BuyItemType.Value, goods.BuyItemID, goods.BuyItemCount);
		session.Set(row + " AlreadyBuy=1");
	}

	[Answer("BuyHeroShopItem")]
	static void BuyHeroShopItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		BuyMarketRow(session, "HeroShopItemList", (uint)request.Args[0]);
	}

	[Answer("BuyNormalShopItem")]
	static void BuyNormalShopItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		BuyMarketRow(session, "NormalShopItemList", (uint)request.Args[0]);
	}

	// The other stores' buys (the arena's, the tower's, the lobby's, the world boss's, the round fight's), as the hero
	// store's, on the record's list of the store the request names.
	[Answer("BuyArenaShopItem"), Answer("BuyCraftShopItem"), Answer("BuySwordShopItem"), Answer("BuyBossShopItem"), Answer("BuyRoundFightShopItem")]
	static void BuyStoreItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		BuyMarketRow(session, request.Name.Substring(3) + "List", (uint)request.Args[0]);
	}

	// A store's restock for the price its confirm showed (LocalPlayerControler.BuyCostItemStruct: the CostItemStruct
	// row of today's restocks so far plus one, past the last row the last) in ingots; the restock is counted under the
	// store's OperationCountList key, and each of the record's rows of the store is dealt anew, unbought: its shop row's
	// next goods after the row's RandomIndex (ShopItemNodeList, round to the first), which the store redraws on.
	static void RestockMarket(GameSession session, string list, ViReceiveDataDictionary<ViStreamUInt16, UInt16, ReceiveDataMarketShopItemProperty, MarketShopItemProperty> rows,
		uint countKey, Func<CostItemStruct, int> price)
	{
		ReceiveDataInt32Property done;
		int count = session.Record.Property.OperationCountList.TryGetValue(new ViStreamUInt32(countKey), out done) ? done.Value : 0;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY,
			-price(ViSealedDB<CostItemStruct>.GetData(Math.Min(count + 1, ViSealedDB<CostItemStruct>.Datas.Count - 1))));
		session.Set("OperationCountList[" + countKey + "] Value=" + (count + 1));
		foreach (var row in new List<ViReceiveDataDictionaryNode<ViStreamUInt16, ReceiveDataMarketShopItemProperty>>(rows.Array.Values))
		{
			MarketShopStruct shop = ViSealedDB<MarketShopStruct>.GetData((int)row.Property.TemplateID.Value);
			int next = row.Property.RandomIndex.Value;
			do next = (next + 1) % shop.ShopItemNodeList.Length; while (shop.ShopItemNodeList[next].BuyItemID == 0);
			session.Set(list + "[" + row.Key.Value + "] RandomIndex=" + next + " AlreadyBuy=0");
		}
	}

	[Answer("RefreshHeroShop")]
	static void RefreshHeroShop(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		RestockMarket(session, "HeroShopItemList", session.Record.Property.HeroShopItemList, 12, c => c.HeroShopRefreshCost);
	}

	[Answer("RefreshNormalShop")]
	static void RefreshNormalShop(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		RestockMarket(session, "NormalShopItemList", session.Record.Property.NormalShopItemList, 7, c => c.NormalShopRefreshCost);
	}

	[Answer("BuyRechargeShopItem")]
	static void BuyRechargeShopItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		BuyMarketRow(session, "RechargeShopItemList", (uint)request.Args[0]);
	}

	// The discount store's button shows while a period of the store runs; its window asks for the purchases on the
	// server so far (the general welfare tab's steps).
	[Answer("PlayerRequestRechargeShopData")]
	static void RechargeShopData(GameSession session, Request request)
	{
		JsonElement shop;
		if (Activities().TryGetProperty("RechargeShop", out shop))
			session.Call("OnResponePlayerRechargeShopData", shop.GetProperty("Periods").Deserialize<List<RechargeShopProperty>>(Json));
	}

	[Answer("PlayerRequestTotalRechargeBuyCount")]
	static void TotalRechargeBuyCount(GameSession session, Request request)
	{
		JsonElement shop;
		if (Activities().TryGetProperty("RechargeShop", out shop))
			session.Call("PlayerResponeTotalRechargeBuyCount", shop.GetProperty("TotalBuyCount").GetInt32());
	}

	// The lucky wheel's score rank (rank list 9): on this server of one player, the player is first with the score of
	// the record's wheel row (PlayerTurntableList); the client takes its own row off the top of the list.
	[Answer("PlayerRequestRankTopList")]
	static void TurntableRank(GameSession session, Request request)
	{
		if ((byte)request.Args[0] != (byte)UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_TURNTABLE) return;
		PlayerReceiveProperty p = session.Record.Property;
		TurntableRankProperty own = new TurntableRankProperty { PlayerID = session.PlayerId, PlayerName = p.RoleName.Value,
			Score = p.PlayerTurntableList.Count > 0 ? (int)p.PlayerTurntableList[0].Property.Score.Value : 0 };
		session.Call("OnResponePlayerTurntableRankList", 1, new List<TurntableRankProperty> { own });
	}

	// The online reward counts the player's time online from LastOnLineRewardTime (OnlineRewardWnd and the main
	// button compare it with the server's clock): a role that has none came online at its first entry.
	[Answer(GameSession.EnterName)]
	static void OnlineSince(GameSession session, Request request)
	{
		if (session.Record.Get("LastOnLineRewardTime") == "0") session.Set("LastOnLineRewardTime " + GameSession.ServerTime());
	}

	// The claim gives the record's online reward (its OnlineRewardStruct row's RewardItems, the reward the window shows)
	// and shows it; the answer is the record's next online reward, counted from now (the main button listens to
	// NowOnlineID).
	[Answer("PlayerRequestReceiveOnlineReward")]
	static void ReceiveOnlineReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = ulong.Parse(session.Record.Get("NowOnlineID"));
		List<RewardItems> items = GameSession.RewardItemsOf(ViSealedDB<OnlineRewardStruct>.GetData((int)id).RewardItems.Data);
		session.Give(items);
		session.Set("NowOnlineID " + (id + 1));
		session.Set("LastOnLineRewardTime " + GameSession.ServerTime());
		session.Call("OnResponeGiftRewardItemList", items);
	}

	// The VIP daily pack's claim waits for the record's VipDailyReceived to turn to collected (1), then shows the reward.
	[Answer("PlayerRequestReceiveVipDailyReward")]
	static void ReceiveVipDailyReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("VipDailyReceived 1");
	}

	// A VIP weekly pack's buy (VipWeekRewardStruct row) takes the price its row shows and gives its WeekReward row; the
	// pack's count this week (VipWeekBuyList) goes up, on which the window shows the reward.
	[Answer("PlayerRequestBuyVipWeekPackage")]
	static void BuyVipWeekPackage(GameSession session, Request request)
	{
		uint id = (uint)request.Args[0];
		VipWeekRewardStruct row = ViSealedDB<VipWeekRewardStruct>.GetData((int)id);
		ReceiveDataUInt8Property bought;
		int count = session.Record.Property.VipWeekBuyList.TryGetValue(new ViStreamUInt32(id), out bought) ? bought.Value : 0;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -row.BuyNeedMoney);
		session.Give(GameSession.RewardItemsOf(ViSealedDB<RewardStruct>.GetData(row.WeekReward)));
		session.Set("VipWeekBuyList[" + id + "] Value=" + (count + 1));
	}

	// A card's daily claim (1: month card, 2: lifetime card) waits for the record's time of its last claim, then shows
	// the day's reward.
	[Answer("PlayerRequestReciveRechargeCardReward")]
	static void ReceiveRechargeCardReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set(((byte)request.Args[0] == 1 ? "LastMonthCardTime " : "LastLifeCardTime ") + GameSession.ServerTime());
	}

	// The wheel's buy panel waits for the record's wheel row (PlayerTurntableList) to hold the turns bought; they cost
	// the config's TurnPrice each in ingots (as UIActivityTurntableWnd.RequestBuyTurnTimes counts them).
	[Answer("PlayerRequestBuyTurnTimes")]
	static void BuyTurnTimes(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -(int)(uint)request.Args[0] * Activities().GetProperty("18").GetProperty("Turntable").GetProperty("TurnPrice").GetInt32());
		uint turns = session.Record.Property.PlayerTurntableList[0].Property.TurnTimes.Value;
		session.Set("PlayerTurntableList[0] TurnTimes=" + (turns + (uint)request.Args[0]));
	}

	// A discount store welfare step's claim waits for the record's RechargeShopRewardList to mark it claimed (1); the
	// step's reward (its RechargeTotalBuyRewardStruct row's RewardItem, the item the row shows) is given and shown.
	[Answer("PlayerRequestReceiveRechargeShopReward")]
	static void ReceiveRechargeShopReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		List<RewardItems> items = GameSession.RewardItemsOf(ViSealedDB<RechargeTotalBuyRewardStruct>.GetData((int)(uint)request.Args[0]).RewardItem.Data);
		session.Give(items);
		session.Set("RechargeShopRewardList[" + request.Args[0] + "] Value=1");
		session.Call("OnResponeGiftRewardItemList", items);
	}

	// A task's claim (the honor window's task rows, the world boss's reward rows): the task is marked received in the
	// record's list that holds it (the rows redraw without it), its TaskStruct row's reward is given, and the client's
	// answer names the task.
	[Answer("PlayerReceiveTaskReward")]
	static void ReceiveTaskReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint id = (uint)request.Args[0];
		PlayerReceiveProperty p = session.Record.Property;
		ReceiveDataTaskProperty task;
		string list = p.DailyTaskPropertyList.TryGetValue(new ViStreamUInt32(id), out task) ? "DailyTaskPropertyList"
			: p.WeekTaskPropertyList.TryGetValue(new ViStreamUInt32(id), out task) ? "WeekTaskPropertyList"
			: p.AchieveTaskPropertyList.TryGetValue(new ViStreamUInt32(id), out task) ? "AchieveTaskPropertyList" : null;
		TaskStruct row = ViSealedDB<TaskStruct>.GetData((int)id);
		if (list == null || row == null || task.IsTaskReceived.Value != 0) return;
		List<RewardItems> items = GameSession.RewardItemsOf(ViSealedDB<RewardStruct>.GetData(row.TaskReward.Value));
		session.Give(items);
		session.Set(list + "[" + id + "] IsTaskReceived=1");
		session.Call("OnResponePlayerRewardTaskOK", id);
		session.Call("OnResponeGiftRewardItemList", items);
	}

	// The achievement progress claim (the tasks window's progress bar): the client shows the tier's reward itself
	// (ConstValue.AchieveTaskNumber and AchieveTaskReward: that many of item 2, of the bound-ingot kind); the tier of the
	// record's AchieveMaxCount is marked claimed (AchieveTaskRewardList) and its reward given.
	[Answer("PlayerReceiveAchieveTask")]
	static void ReceiveAchieveTask(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int max = session.Record.Property.AchieveMaxCount.Value, tier = ConstValue.AchieveTaskNumber.Value.IndexOf(max);
		if (tier < 0) return;
		session.Set("AchieveTaskRewardList[" + max + "] Value=1");
		session.Give(GameItemType.GAMEITEM_TYPE_BANGZUAN, 2, ConstValue.AchieveTaskReward.Value[tier]);
	}

	// A seven-days target's claim (its row's Claim, the progress bar's BtnGet): its SevenTargetStruct row's reward is
	// given and the record marks it received, on which the window shows that reward.
	[Answer("PlayerRequestTargetReward")]
	static void ReceiveTargetReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint id = (uint)request.Args[0];
		SevenTargetStruct row = ViSealedDB<SevenTargetStruct>.GetData((int)id);
		ReceiveDataSevenTargetProperty target;
		if (row == null || !session.Record.Property.SevenTargetPropertyList.TryGetValue(new ViStreamUInt32(id), out target) || target.IsTargetReceived.Value != 0) return;
		session.Give(GameSession.RewardItemsOf(row.RewardItems.Data));
		session.Set("SevenTargetPropertyList[" + id + "] IsTargetReceived=1");
	}

	// A single charge's claim (the welfare window's single-charge row): one of its claimable times is marked claimed
	// (SingleChargeRewardList, which the row redraws from) and the reward items of the charge's config (the row's
	// preview, www/activities.json) are given.
	[Answer("PlayerRequestSingleChargeReward")]
	static void ReceiveSingleChargeReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint charge = (uint)request.Args[0];
		ReceiveDataSingleChargeRewardProperty record;
		if (!session.Record.Property.SingleChargeRewardList.TryGetValue(new ViStreamUInt32(charge), out record) || record.CanRewardTimes.Value == 0) return;
		foreach (JsonProperty action in Activities().EnumerateObject())
		{
			JsonElement configs;
			if (action.Value.ValueKind != JsonValueKind.Object || !action.Value.TryGetProperty("SingleCharge", out configs)) continue;
			foreach (SingleChargeRewardProperty config in configs.Deserialize<List<SingleChargeRewardProperty>>(Json))
			{
				if (config.ChargeID != charge) continue;
				session.Give(config.RewardList);
				session.Set("SingleChargeRewardList[" + charge + "] HadRewardTimes=" + (record.HadRewardTimes.Value + 1) + " CanRewardTimes=" + (record.CanRewardTimes.Value - 1));
				session.Call("OnResponeGiftRewardItemList", config.RewardList);
				return;
			}
		}
	}

	// The first charge's claim (the first-charge window): the reward row the window shows (ConstValue.FirstRechargeRewardID)
	// is given and the record marks it collected, on which the window shows it in the reward window and closes.
	[Answer("PlayerRequestFirstRechargeReward")]
	static void ReceiveFirstRechargeReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		if (session.Record.Property.FirstRechargeReceived.Value != (int)UIFirstChargeWnd.RewardState.Qulified) return;
		session.Give(GameSession.RewardItemsOf(ViSealedDB<RewardStruct>.GetData((int)ConstValue.FirstRechargeRewardID)));
		session.Set("FirstRechargeReceived " + (int)UIFirstChargeWnd.RewardState.Collected);
	}

	// The compensation's claim (the compensation window): the reward of the compensation row the record's
	// IsCompensateReceived names (as the window reads it) is given and the record marks it taken (0, on which the window
	// closes).
	[Answer("PlayerRequestCompensateReward")]
	static void ReceiveCompensateReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int index = session.Record.Property.IsCompensateReceived.Value;
		if (index == 0) return;
		List<RewardItems> items = GameSession.RewardItemsOf(ViSealedDB<CompensateRewardStruct>.Datas[index].RewardID.Data);
		session.Give(items);
		session.Set("IsCompensateReceived 0");
		session.Call("OnResponeGiftRewardItemList", items);
	}

	// The login gift's claim (the login compensation window's row): the free claim (0) or the paid one (1, its gold
	// cost taken) is marked received in the record's row, on which the row redraws, and the row's item is given in the
	// count and for the cost the row shows (its LoginCompensateStruct row against the record's LastTotal).
	[Answer("PlayerRequestLoginCompensateReward")]
	static void ReceiveLoginCompensateReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint id = (uint)request.Args[0];
		bool paid = (byte)request.Args[1] == 1;
		LoginCompensateStruct row = ViSealedDB<LoginCompensateStruct>.GetData((int)id);
		ReceiveDataLoginCompensateProperty record;
		if (row == null || !session.Record.Property.LoginCompensatePropertyList.TryGetValue(new ViStreamUInt32(id), out record)
			|| (paid ? record.BuyReceived.Value : record.FreeReceived.Value) != 0) return;
		float shortfall = (row.InitAddValue - (int)record.LastTotal.Value) * (row.DoubleRate / 100f);
		if (paid) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -(int)(shortfall * row.DoubleInitValue / row.InitAddValue));
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)id, (int)(shortfall / 2));
		session.Set("LoginCompensatePropertyList[" + id + "] " + (paid ? "BuyReceived" : "FreeReceived") + "=1");
	}

	static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

	static JsonElement Activities()
	{
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "www", "activities.json"))))
			return doc.RootElement.Clone();
	}
}
