// Stand-in answers of the servant window and its sub-windows (level-up pills, rank and star up, skills, Zhenqi, develop,
// follow, combine, magic): what their code waits for in the record after a request (API at the top of GameSession.cs).
// Each answer prints its request on the host's log as the requests without an answer are, then changes the record from
// the request, the player file and the shipped rows alone, taking the cost the client showed.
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
		AddExp(session, servant, pill == null ? 0 : pill.m_EffectValue);
	}

	/// Exp given to a servant: each time its exp reaches its level's LevelStruct.ServantExp, that much is spent on the
	/// next level, up to the team level (the servant window's level label and exp bar redraw on the change).
	static void AddExp(GameSession session, string servant, long gained)
	{
		int level = int.Parse(session.Record.Get(servant + ".HeroLevel")), team = int.Parse(session.Record.Get("Level"));
		long exp = long.Parse(session.Record.Get(servant + ".HeroExp")) + gained;
		for (LevelStruct row; level < team && (row = ViSealedDB<LevelStruct>.GetData(level)) != null && row.ServantExp > 0 && exp >= row.ServantExp; ++level)
			exp -= row.ServantExp;
		session.Set(servant + " HeroLevel=" + level + " HeroExp=" + exp);
	}

	/// The count of an item template in the record's bag.
	static int Held(GameSession session, int template)
	{
		var items = session.Record.Property.ItemPropertyList;
		for (int i = 0; i < items.Count; ++i)
			if (items[i].Property.TemplateID.Value == template) return (int)items[i].Property.StackCount.Value;
		return 0;
	}

	/// The level-up window's button: the server picks the pills (ConstValue.ExpShopItemIDList, the small ones first)
	/// that fill the servant's exp bar, takes them from the bag and gives their exp, which raises the level.
	[Answer("LevelUpServantOneLevel")]
	static void LevelUpServantOneLevel(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[0]);
		if (servant.Length == 0) return;
		LevelStruct row = ViSealedDB<LevelStruct>.GetData(int.Parse(session.Record.Get(servant + ".HeroLevel")));
		long need = (row == null ? 0 : row.ServantExp) - long.Parse(session.Record.Get(servant + ".HeroExp")), gained = 0;
		foreach (int id in ConstValue.ExpShopItemIDList.Value)
		{
			ItemStruct pill = ViSealedDB<ItemStruct>.GetData(id);
			int used = 0;
			for (int held = Held(session, id); pill != null && pill.m_EffectValue > 0 && gained < need && used < held; ++used) gained += pill.m_EffectValue;
			if (used > 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, id, -used);
		}
		AddExp(session, servant, gained);
	}

	/// A skill level-up (the Skills tab's LevelUpBtn, the slot of the hero row's skill): the servant's skill level in
	/// that slot goes up by one for the Zhenqi the tab showed, LevelStruct(level).SkillCostNodeList[slot].NeedZhenqi.
	[Answer("LevelUpServantSpell")]
	static void LevelUpServantSpell(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[1]);
		if (servant.Length > 0) LevelUpSpell(session, servant, (ushort)request.Args[0], 1);
	}

	/// The Skills tab's one-key level-up: each listed slot rises to its DestLevel, for the Zhenqi of every level passed.
	[Answer("LevelUpServantSpellOneKey")]
	static void LevelUpServantSpellOneKey(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[0]);
		if (servant.Length == 0) return;
		foreach (SkillLevelUpProperty up in (System.Collections.Generic.List<SkillLevelUpProperty>)request.Args[1])
			LevelUpSpell(session, servant, up.SlotID, (int)up.DestLevel - int.Parse(session.Record.Get(servant + ".SpellPropertyList[" + up.SlotID + "].Value")));
	}

	/// Raises a servant's skill slot by some levels and takes each level's Zhenqi (LevelStruct of the level left).
	static void LevelUpSpell(GameSession session, string servant, int slot, int levels)
	{
		int level = int.Parse(session.Record.Get(servant + ".SpellPropertyList[" + slot + "].Value")), cost = 0;
		for (int n = 0; n < levels; ++n, ++level)
		{
			LevelStruct row = ViSealedDB<LevelStruct>.GetData(level);
			cost += row == null ? 0 : row.SkillCostNodeList[slot].NeedZhenqi;
		}
		session.Set("ZhenQi " + (long.Parse(session.Record.Get("ZhenQi")) - cost));
		session.Set(servant + ".SpellPropertyList[" + slot + "] Value=" + level);
	}

	/// Zhenqi bought (its "+" in the skill tab's buy row): the day's next buy (ZhenqiBuyCount indexes
	/// ConstValue.ZhenqiBuyGetValue / ZhenqiBuyCostValue, past them the Max values, as the row shows them) takes its
	/// ingots and gives its Zhenqi, and the count goes up by one, on which the row redraws.
	[Answer("BuyZhenqi")]
	static void BuyZhenqi(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int index = int.Parse(session.Record.Get("ZhenqiBuyCount"));
		bool past = index >= ConstValue.ZhenqiBuyGetValue.Value.Count;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -(past ? ConstValue.ZhenqiBuyCostMax.Value : ConstValue.ZhenqiBuyCostValue.Value[index]));
		session.Set("ZhenQi " + (long.Parse(session.Record.Get("ZhenQi")) + (past ? ConstValue.ZhenqiBuyAddMax.Value : ConstValue.ZhenqiBuyGetValue.Value[index])));
		session.Set("ZhenqiBuyCount " + (index + 1));
	}

	/// A servant developed (the develop tab's buttons: proType 0 the items alone, 1 half the items and ingots, count times):
	/// each attribute of the HeroDevelopStruct row the panel shows ((DefinitionType + 1) * 1000 + team level) rises by a
	/// pick in its RandomMinValue..RandomMaxValue a time, up to its MaxAttributeValue, in the servant's PlantPropertyList
	/// (in step with the row's nodes), for the items (ConstValue.DevelopItemId) and ingots the panel showed.
	[Answer("PlayerRequestHeroPlant")]
	static void HeroPlant(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int type = (byte)request.Args[0], count = (int)(uint)request.Args[2];
		uint hero = (uint)request.Args[1];
		string servant = ServantRow(session, hero);
		HeroStruct heroRow = ViSealedDB<HeroStruct>.GetData((int)hero);
		HeroDevelopStruct row = heroRow == null ? null : ViSealedDB<HeroDevelopStruct>.GetData((heroRow.DefinitionType + 1) * 1000 + int.Parse(session.Record.Get("Level")));
		if (servant.Length == 0 || row == null) return;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, ConstValue.DevelopItemId.Value, -count * (type == 0 ? ConstValue.WholePlantNeedItem.Value : ConstValue.HalfPlantNeedItem.Value));
		if (type != 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -count * ConstValue.HalfPlantNeedMoney.Value);
		var plants = session.Record.Property.ServantInPlayerPropertyList[int.Parse(servant.Substring(servant.IndexOf('[') + 1).TrimEnd(']'))].Property.PlantPropertyList;
		int seed = (int)hero;   // a pick that repeats from the same record
		for (int i = 0; i < plants.Count; ++i) seed = seed * 31 + plants[i].Property.PropertyValue.Value;
		System.Random pick = new System.Random(seed);
		for (int i = 0; i < row.AttributeNodeList.Length; ++i)
		{
			HeroDevelopStruct.AttributeNode node = row.AttributeNodeList[i];
			if (node.PropertyID.Value <= 0) continue;
			int value = i < plants.Count ? plants[i].Property.PropertyValue.Value : 0;
			for (int n = 0; n < count; ++n) value += pick.Next(node.RandomMinValue, node.RandomMaxValue + 1);
			session.Set(servant + ".PlantPropertyList[" + (i < plants.Count ? i.ToString() : "") + "] PropertyValue=" + System.Math.Min(value, node.MaxAttributeValue));
		}
	}

	/// A servant combined from its shards (the head of a hero not owned, with the shards its star-0 row asks): the shards
	/// (HeroStarStruct TemplateID * 1000, HeroChipMax of the hero's ChipID) leave the bag and the hero joins
	/// ServantInPlayerPropertyList at level 1 with its hero row's stars, rank and battle attributes, its skills of the
	/// row's skill nodes at level 1 (four slots), its develop values (one a develop node) and its fate at 0, as the servant window reads
	/// a servant.
	[Answer("CombineServant")]
	static void CombineServant(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint hero = (uint)request.Args[0];
		HeroStruct row = ViSealedDB<HeroStruct>.GetData((int)hero);
		HeroStarStruct cost = ViSealedDB<HeroStarStruct>.GetData((int)hero * 1000);
		if (row == null || cost == null || ServantRow(session, hero).Length > 0) return;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, row.ChipID.Value, -cost.HeroChipMax);
		uint id = 1;
		foreach (var servant in session.Record.Property.ServantInPlayerPropertyList.Array) id = System.Math.Max(id, servant.Property.ID.Value + 1);
		string added = "ServantInPlayerPropertyList[] ID=" + id + " TemplateID=" + hero + " HeroLevel=1 HeroExp=0 HeroStar=" + row.StarValue + " HeroRank=" + row.RankID
			+ " BattleProperty.HPMax=" + row.Battle.HPMax + " BattleProperty.PhyAttack=" + row.Battle.PhyAttack + " BattleProperty.MagicAttack=" + row.Battle.MagicAttcak
			+ " BattleProperty.PhyDefence=" + row.Battle.PhyDefense + " BattleProperty.MagicDefence=" + row.Battle.MagicDefense
			+ " BattleProperty.HitRate=" + row.Battle.HitRate + " BattleProperty.AttackSpeed=" + row.Battle.ATKSpeed + " HeroFateList[].Value=0 EquipFateList[].Value=0";
		for (int slot = 0; slot < ServantSpellList.Count; ++slot)
			added += " SpellPropertyList[].Value=" + (slot < row.ActiveSkillNodeList.Length && row.ActiveSkillNodeList[slot].SpellNode.Value != 0 ? 1 : 0);
		for (int i = 0; i < HeroDevelopStruct.DEVELOP_ATTRIBUTE_MAX; ++i) added += " PlantPropertyList[].PropertyValue=0";
		session.Set(added);
	}

	/// A magic activated (the magic window's Activate; a magic's ID is its hero's template, as the window reads it): the
	/// MagicStruct row's ComposeNeedList items leave the bag and the hero's MagicProperty holds the magic (at star and
	/// rank 0, the first MagicStarStruct and MagicUpgradeStruct rows), on which the window shows its star and rank views.
	[Answer("PlayerRequestComposeMagic")]
	static void ComposeMagic(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint magic = (uint)request.Args[0];
		string servant = ServantRow(session, magic);
		MagicStruct row = ViSealedDB<MagicStruct>.GetData((int)magic);
		if (servant.Length == 0 || row == null) return;
		foreach (MagicStruct.ItemNode node in row.ComposeNeedList)
			if (node != null && node.ItemID.Value > 0 && node.NeedCount > 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, node.ItemID.Value, -node.NeedCount);
		session.Set(servant + " MagicProperty.MagicID=" + magic);
	}

	/// A magic's star up: the items of its MagicStarStruct row (TemplateID * 1000 + star, as the window shows them) leave
	/// the bag and the star goes up by one; the window opens the attribute-up window on the change.
	[Answer("PlayerRequestStarMagic")]
	static void StarMagic(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint magic = (uint)request.Args[0];
		string servant = ServantRow(session, magic);
		if (servant.Length == 0) return;
		int star = int.Parse(session.Record.Get(servant + ".MagicProperty.MagicStar"));
		MagicStarStruct row = ViSealedDB<MagicStarStruct>.GetData((int)magic * 1000 + star);
		if (row != null)
			foreach (MagicStarStruct.UpgradeNeedNode node in row.UpgradeNeedNodeList)
				if (node != null && node.ItemID > 0 && node.ItemCount > 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, node.ItemID, -node.ItemCount);
		session.Set(servant + " MagicProperty.MagicStar=" + (star + 1));
	}

	/// A magic's rank up: the items of its MagicUpgradeStruct row (TemplateID * 1000 + rank) leave the bag and the rank
	/// goes up by one; the window opens the attribute-up window on the change.
	[Answer("PlayerRequestUpgradeMagic")]
	static void UpgradeMagic(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint magic = (uint)request.Args[0];
		string servant = ServantRow(session, magic);
		if (servant.Length == 0) return;
		int rank = int.Parse(session.Record.Get(servant + ".MagicProperty.MagicUpgrade"));
		MagicUpgradeStruct row = ViSealedDB<MagicUpgradeStruct>.GetData((int)magic * 1000 + rank);
		if (row != null)
			foreach (MagicUpgradeStruct.UpgradeNeedNode node in row.UpgradeNeedNodeList)
				if (node != null && node.ItemID > 0 && node.ItemCount > 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, node.ItemID, -node.ItemCount);
		session.Set(servant + " MagicProperty.MagicUpgrade=" + (rank + 1));
	}

	/// The servant panel's follow button: the record's followed servant becomes that hero, which moves the panel's
	/// follow mark (ShowTip) and the main city's avatar.
	[Answer("SetMainSpaceShowServant")]
	static void SetMainSpaceShowServant(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("FollowServantId " + (uint)request.Args[0]);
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
	/// one's, the current rank row's gold and items (NeedGold, RankNeedNodeList, as the rank panel shows and checks
	/// them) leave, then the record's rank of that hero goes up by one; the servant window shows the attribute-up
	/// window on the change, old against new.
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
		if (now != null)
		{
			session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -now.NeedGold);
			foreach (GameUnitRankStruct.RankNeedNode node in now.RankNeedNodeList)
				if (node.ItemID.Value > 0 && node.ItemCount > 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, node.ItemID.Value, -node.ItemCount);
		}
		session.Set(servant + " HeroRank=" + (rank + 1));
	}

	/// A servant's star up (the servant window's star button): the shards of the star's HeroStarStruct row
	/// (TemplateID * 1000 + star, HeroChipMax of the hero's ChipID) leave the bag and the record's star of that hero
	/// goes up by one; the servant window shows the star-up window on the change.
	[Answer("LevelUpServantStar")]
	static void LevelUpServantStar(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string servant = ServantRow(session, (uint)request.Args[0]);
		if (servant.Length == 0) return;
		int star = int.Parse(session.Record.Get(servant + ".HeroStar")), hero = (int)(uint)request.Args[0];
		HeroStarStruct cost = ViSealedDB<HeroStarStruct>.GetData(hero * 1000 + star);
		if (cost != null) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, ViSealedDB<HeroStruct>.GetData(hero).ChipID.Value, -cost.HeroChipMax);
		session.Set(servant + " HeroStar=" + (star + 1));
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
