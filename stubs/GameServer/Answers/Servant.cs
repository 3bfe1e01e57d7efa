// Stand-in answers of the servant window's sub-windows (level-up pills, rank up, star up): what their code waits for in
// the record after a request (API at the top of GameSession.cs). Each answer prints its request on the host's log as
// the requests without an answer are, then changes the record from the request and the player file alone.
static class ServantAnswers
{
	/// The servant-in-player row of a hero template ("" when the record has none).
	static string ServantRow(GameSession session, uint hero)
	{
		var servants = session.Record.Property.ServantInPlayerPropertyList;
		for (int i = 0; i < servants.Count; ++i)
			if (servants[i].Property.TemplateID.Value == hero) return "ServantInPlayerPropertyList[" + i + "]";
		return "";
	}

	/// An exp pill used on a servant (the level-up window's pill): the record's stack shrinks by one and the servant's
	/// exp grows by the pill's effect value (its ItemStruct row), which the servant window's exp bar redraws.
	[Answer("UseExpCard")]
	static void UseExpCard(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[1]);
		int i = session.ItemIndex((ulong)request.Args[0]);
		if (i < 0 || servant.Length == 0) return;
		ReceiveDataItemProperty item = session.Record.Property.ItemPropertyList[i].Property;
		ItemStruct pill = ViSealedDB<ItemStruct>.GetData((int)item.TemplateID.Value);
		session.Set("ItemPropertyList[" + i + "] StackCount=" + (item.StackCount.Value - 1));
		session.Set(servant + " HeroExp=" + (long.Parse(session.Record.Get(servant + ".HeroExp")) + (pill == null ? 0 : pill.m_EffectValue)));
	}

	/// Exp pills bought (the buy panel of a pill the level-up window does not hold): the slot's pill
	/// (ConstValue.ExpShopItemIDList) arrives in the bag, as many as asked, on which the panel closes, and their price
	/// (ExpShopItemPrice each, in ingots, as the panel counts it) leaves the ingots.
	[Answer("BuyExpShopItem")]
	static void BuyExpShopItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int slot = (byte)request.Args[0], num = (int)request.Args[1];
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -num * ConstValue.ExpShopItemPrice.Value[slot]);
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, ConstValue.ExpShopItemIDList.Value[slot], num);
	}

	/// A servant's rank up (the servant window's rank button): the servant's battle attributes rise by what the next
	/// rank's row (GameUnitRankStruct, keyed TemplateID * 1000 + rank as the client reads it) gives over the current
	/// one's, then the record's rank of that hero goes up by one; the servant window shows the attribute-up window on
	/// the change, old against new.
	[Answer("LevelUpServantRank")]
	static void LevelUpServantRank(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[0]);
		if (servant.Length == 0) return;
		int rank = int.Parse(session.Record.Get(servant + ".HeroRank")), key = (int)(uint)request.Args[0] * 1000 + rank;
		GameUnitRankStruct now = ViSealedDB<GameUnitRankStruct>.GetData(key), next = ViSealedDB<GameUnitRankStruct>.GetData(key + 1);
		if (now != null && next != null)
		{
			string row = servant;
			foreach (string name in new[] { "HPMax", "PhyAttack", "MagicAttack", "PhyDefence", "MagicDefence" })
			{
				var field = typeof(GameUnitAttributes).GetField("m_i" + name);
				row += " BattleProperty." + name + "=" + (int.Parse(session.Record.Get(servant + ".BattleProperty." + name))
					+ (int)field.GetValue(next.Attributies) - (int)field.GetValue(now.Attributies));
			}
			session.Set(row);
		}
		session.Set(servant + " HeroRank=" + (rank + 1));
	}

	/// A servant's star up (the servant window's star button): the record's star of that hero goes up by one; the
	/// servant window shows the star-up window on the change.
	[Answer("LevelUpServantStar")]
	static void LevelUpServantStar(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[0]);
		if (servant.Length > 0) session.Set(servant + " HeroStar=" + (int.Parse(session.Record.Get(servant + ".HeroStar")) + 1));
	}

	/// A servant's power passed on (the extend window's confirm): the other servant takes the servant's level, exp, rank
	/// and stars, the servant goes back to its start (level 1, rank 1, its hero row's stars) and the record's ingots
	/// drop by the cost the window shows (HeroInheritCost); the window waits on the ingots to show its result.
	[Answer("PlayerRequestHeroInherit")]
	static void HeroInherit(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint hero = (uint)request.Args[0];
		string from = ServantRow(session, hero), to = ServantRow(session, (uint)request.Args[1]);
		if (from.Length == 0 || to.Length == 0) return;
		HeroStruct row = ViSealedDB<HeroStruct>.GetData((int)hero);
		session.Set(to + " HeroLevel=" + session.Record.Get(from + ".HeroLevel") + " HeroExp=" + session.Record.Get(from + ".HeroExp")
			+ " HeroRank=" + session.Record.Get(from + ".HeroRank") + " HeroStar=" + session.Record.Get(from + ".HeroStar"));
		session.Set(from + " HeroLevel=1 HeroExp=0 HeroRank=1 HeroStar=" + (row == null ? 1 : row.StarValue));
		session.Set("YuanBao " + (long.Parse(session.Record.Get("YuanBao")) - ConstValue.HeroInheritCost.Value));
	}

	/// A look at another player's team (a friend's card, a rank row): the friend rows of the record say whom the player
	/// follows and at what level, so the answer lists that player's followed servant (its hero row's stars and rank at
	/// the player's level and power, its attributes the row's, its ID of a block of its own (1700001), apart from the player's
	/// servants' when a duel fights it); the client shows it on the card, whose Look opens the servant view. Another
	/// player's record (a role of the run folder, the arena's rival) lists its servants.
	[Answer("PlayerRequestTargetPlayerDetailData")]
	static void TargetPlayerDetailData(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong player = (ulong)request.Args[0];
		var heroes = new System.Collections.Generic.List<ServantInPlayerProperty>();
		foreach (var friend in session.Record.Property.FriendRelationPropertyList.Array)
		{
			if (friend.Value.Property.PlayerID.Value != player) continue;
			HeroStruct row = ViSealedDB<HeroStruct>.GetData((int)friend.Value.Property.ServantTemplateID.Value);
			if (row == null) continue;
			heroes.Add(new ServantInPlayerProperty { ID = 1700001 + heroes.Count, TemplateID = (uint)row.ID, HeroLevel = friend.Value.Property.PlayerLevel.Value, HeroStar = row.StarValue,
				HeroRank = row.RankID, FightPower = friend.Value.Property.FightPower.Value, BaseBattleProperty = new BaseBattleProperty(),
				BattleProperty = new GameUnitBattleProperty { HPMax = row.Battle.HPMax, PhyAttack = row.Battle.PhyAttack, MagicAttack = row.Battle.MagicAttcak,
				PhyDefence = row.Battle.PhyDefense, MagicDefence = row.Battle.MagicDefense }, MagicProperty = new MagicProperty() });
		}
		// not a friend: a role of the run folder (a player ID is 1000000 + its account's number) or the arena's rival
		string token = "T" + (player - 1000000);
		PlayerRecord other = heroes.Count > 0 ? null : player == BattleKindsAnswers.RivalId ? BattleKindsAnswers.Rival
			: player > 1000000 && System.IO.File.Exists(Accounts.RoleFile(token)) ? GameSession.RoleRecord(token) : null;
		if (other != null)
			foreach (var servant in other.Property.ServantInPlayerPropertyList.Array) { Made(servant.Property); heroes.Add(servant.Property); }
		session.Call("OnResponePlayerLookupHeroList", heroes, new FriendSkillList());
	}

	/// <summary>Makes the fields of a record node that no row has set (a node makes them when they are first listed).</summary>
	static void Made(ViReceiveDataNode node)
	{
		foreach (ViReceiveDataNode child in PlayerRecord.Children(node)) Made(child);
	}

	/// A servant's bond activated (the fate tab's activate button): the record's bond of that index is set on that
	/// hero, on which the fate row redraws as active and the fate tip tells the bond.
	[Answer("PlayerRequestActiveHeroFate")]
	static void ActiveHeroFate(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[0]);
		if (servant.Length > 0) session.Set(servant + ".HeroFateList[" + request.Args[1] + "] Value=1");
	}
}
