// Stand-in answers of the bag, equipment, servant and formation group: what the client's bag, smithy and servant code
// waits for after a request, and the formation it saves (API at the top of GameSession.cs). Each answer prints its request on the host's log as the
// requests without an answer are, then answers from the request alone.
static class BagAnswers
{
	/// A fragment combine (the bag's and the smithy's combine button): the shards its EquipStruct row's ComposeNeedList
	/// names leave the bag and the piece arrives at strength level 1; the client redraws its open windows on the
	/// success call, which names the template asked for.
	[Answer("PlayerRequestComposeEquip")]
	static void ComposeEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint template = (uint)request.Args[0];
		EquipStruct row = ViSealedDB<EquipStruct>.GetData((int)template);
		for (int i = 0; i < row.ComposeNeedList.Length; ++i)
			if (row.ComposeNeedList[i].ItemID.Value > 0)
				session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, row.ComposeNeedList[i].ItemID.Value, -row.ComposeNeedList[i].NeedCount);
		session.Give(GameItemType.GAME_ITEM_TYPE_EQUIP, (int)template, 1);
		ulong made = 0;
		foreach (ViStreamUInt64 key in session.Record.Property.EquipPropertyList.Array.Keys) made = System.Math.Max(made, key.Value);
		session.Set("EquipPropertyList[" + made + "] StrengthLevel=1");
		session.Call("OnResponeEquipComposeSuccess", template);
	}

	/// An equipment decompose (the smithy's decompose button): each piece leaves the record and its returns arrive as the
	/// smithy's preview counts them (UITieJiangFenJiePanelComponent.UpdateFenJieRewardView): the gold spent on it, the
	/// star items of each star (EquipStarStruct rows), its upgrade exp as exp items (ItemStruct 605 down to 601) and the
	/// piece's template afresh; the smithy waits on its success call to show them and redraw.
	[Answer("PlayerRequestEquipMelt")]
	static void EquipMelt(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		var returns = new System.Collections.Generic.List<RewardItems>();
		foreach (ulong id in (System.Collections.Generic.List<ulong>)request.Args[0])
		{
			ReceiveDataEquipProperty equip = session.Record.Property.EquipPropertyList.Array[new ViStreamUInt64(id)].Property;
			EquipStruct row = ViSealedDB<EquipStruct>.GetData((int)equip.TemplateID.Value);
			returns.Add(new RewardItems { ItemType = 1, ItemID = (uint)VirtualItemID.GAME_ITEM_ID_GOLD, ItemCount = (uint)equip.GoldCost.Value });
			for (int star = 0; star < equip.StarLevel.Value; ++star)
				foreach (EquipStarStruct.UpgradeNeedNode need in ViSealedDB<EquipStarStruct>.GetData(row.ID * 100 + star).UpgradeNeedNodeList)
					foreach (ItemStruct item in ViSealedDB<ItemStruct>.Datas)
						if (need.NeedCount > 0 && item.m_ItemType.Value == (uint)ItemsType.STAR && item.m_EffectValue == row.EquipPositionType.Value && item.m_ItemRank == need.NeedRank)
						{
							returns.Add(new RewardItems { ItemType = 1, ItemID = (uint)item.ID, ItemCount = (uint)need.NeedCount });
							break;
						}
			int exp = equip.UpgradeExp.Value;
			for (int level = 0; level < equip.UpgradeLevel.Value; ++level) exp += ViSealedDB<EquipUpgradeStruct>.GetData(row.ID * 100 + level).NeedExp;
			for (int i = 6; i > 1 && exp > 0; --i)
			{
				ItemStruct item = ViSealedDB<ItemStruct>.GetData(599 + i);
				if (item.m_EffectValue <= 0) continue;
				returns.Add(new RewardItems { ItemType = 1, ItemID = (uint)item.ID, ItemCount = (uint)(exp / item.m_EffectValue) });
				exp %= item.m_EffectValue;
			}
			returns.Add(new RewardItems { ItemType = (int)GameItemType.GAME_ITEM_TYPE_EQUIP, ItemID = (uint)row.ID, ItemCount = 1 });
			session.Set("-EquipPropertyList[" + id + "]");
		}
		var kept = new System.Collections.Generic.HashSet<ulong>();
		foreach (ViStreamUInt64 key in session.Record.Property.EquipPropertyList.Array.Keys) kept.Add(key.Value);
		session.Give(returns);
		// The pieces afresh start at strength 1, as a combined one (strength rows begin at 1).
		foreach (ViStreamUInt64 key in new System.Collections.Generic.List<ViStreamUInt64>(session.Record.Property.EquipPropertyList.Array.Keys))
			if (!kept.Contains(key.Value)) session.Set("EquipPropertyList[" + key.Value + "] StrengthLevel=1");
		session.Call("OnResponeEquipMeltSuccess");
	}

	/// A formation saved (the formation window's save and fight buttons): the places' servant template IDs are kept as
	/// the record's queue of that space-servant row, so the next opening of the window shows them.
	[Answer("ModSpaceServantList")]
	static void SaveFormation(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint queue = (uint)request.Args[0];
		var ids = (System.Collections.Generic.List<uint>)request.Args[1];
		string row = "SpaceServantPropertyList[" + queue + "] TemplateId=" + queue;
		for (int i = 0; i < ids.Count; i++) row += " Servants.Element" + i + "=" + ids[i];
		session.Set(row);
	}

	/// An equipment strengthened (the equipment window's strengthen button): the window waits on the equipment's
	/// strength level in the record, which goes up by the one level asked for; the gold the window showed is taken.
	[Answer("PlayerRequestStrengthEquip")]
	static void StrengthEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string equip = "EquipPropertyList[" + (ulong)request.Args[1] + "]";
		int level = int.Parse(session.Record.Get(equip + ".StrengthLevel"));
		SetStrength(session, equip, level + 1);
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -StrengthGold(session, equip, level, level + 1));
		session.Call("OnResponeEquipStrengthSuccess", 1u);
	}

	/// The equipment's strength level set (unless the caller sets it); a worn one's wearer gains its attributes' growth
	/// over the levels between, so that a take-off takes what the take-on and the strengthens added.
	static void SetStrength(GameSession session, string equip, int level, bool setLevel = true)
	{
		EquipStruct row = ViSealedDB<EquipStruct>.GetData(int.Parse(session.Record.Get(equip + ".TemplateID")));
		int from = int.Parse(session.Record.Get(equip + ".StrengthLevel"));
		var servants = session.Record.Property.ServantInPlayerPropertyList;
		for (int i = 0; i < servants.Count; ++i)
			if (servants[i].Property.TemplateID.Value.ToString() == session.Record.Get(equip + ".EquipHero"))
			{
				string set = "";
				for (int j = 0; j < row.UpgradeAttributeList.Length; ++j)
				{
					EquipStruct.BasicAttribute a = row.UpgradeAttributeList[j];
					if (a.PropertyID == 0) continue;
					string field = "BattleProperty." + (PropertyIndex)a.PropertyID;
					set += " " + field + "=" + (int.Parse(session.Record.Get("ServantInPlayerPropertyList[" + i + "]." + field)) + a.GrowthValue / ConstValue.PercentDenominator.Value * (level - from));
				}
				session.Set("ServantInPlayerPropertyList[" + i + "]" + set);
			}
		if (setLevel) session.Set(equip + " StrengthLevel=" + level);
	}

	/// The gold of strengthening the equipment from one level to another, as the equipment window and one-key strengthen
	/// count it: each level's EquipLevelUpStruct row, its cost of the equipment's rank.
	static int StrengthGold(GameSession session, string equip, int from, int to)
	{
		EquipStruct row = ViSealedDB<EquipStruct>.GetData(int.Parse(session.Record.Get(equip + ".TemplateID")));
		int gold = 0;
		for (int level = from; level < to; ++level)
		{
			EquipLevelUpStruct cost = ViSealedDB<EquipLevelUpStruct>.GetData(level);
			if (cost != null && row.EquipRankValue >= 1 && row.EquipRankValue <= cost.EquipRankNodeList.Length)
				gold += cost.EquipRankNodeList[row.EquipRankValue - 1].NeedGold;
		}
		return gold;
	}

	/// One-key strengthen (the servant window's AutoQiangHuaBtn): each listed equipment's strength level becomes the one
	/// asked for, all in one update, since the servant window polls their sum and redraws every slot once it first rises;
	/// the gold of the levels between is taken.
	[Answer("PlayerRequestStrengthAllEquip")]
	static void StrengthAllEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int gold = 0;
		string levels = "";
		foreach (EquipStrengthProperty strength in (System.Collections.Generic.List<EquipStrengthProperty>)request.Args[1])
		{
			string equip = "EquipPropertyList[" + strength.EquipID + "]";
			gold += StrengthGold(session, equip, int.Parse(session.Record.Get(equip + ".StrengthLevel")), (int)strength.StrengthLevel);
			SetStrength(session, equip, (int)strength.StrengthLevel, false);
			levels += " [" + strength.EquipID + "].StrengthLevel=" + strength.StrengthLevel;
		}
		session.Set("EquipPropertyList" + levels);
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -gold);
	}

	/// The materials of a star-up or rank-up leave the record: equipment its entry, an item one of its stack each.
	static void TakeMaterials(GameSession session, System.Collections.Generic.List<ConsumeItems> materials)
	{
		foreach (ConsumeItems material in materials)
		{
			if (material.ItemType == (int)GameItemType.GAME_ITEM_TYPE_EQUIP)
			{
				session.Set("-EquipPropertyList[" + material.ItemID + "]");
				continue;
			}
			int i = session.ItemIndex(material.ItemID);
			if (i < 0) continue;
			ReceiveDataItemProperty item = session.Record.Property.ItemPropertyList[i].Property;
			session.Set(item.StackCount.Value > material.ItemCount ? "ItemPropertyList[" + i + "] StackCount=" + (item.StackCount.Value - material.ItemCount) : "-ItemPropertyList[" + i + "]");
		}
	}

	/// An equipment's star raised (the star-up panel's button): the chosen materials leave the record and the
	/// equipment's star level goes up by one, on which the equipment window shows the star-up result.
	[Answer("PlayerRequestStarEquip")]
	static void StarEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string equip = "EquipPropertyList[" + (ulong)request.Args[0] + "]";
		TakeMaterials(session, (System.Collections.Generic.List<ConsumeItems>)request.Args[1]);
		int star = int.Parse(session.Record.Get(equip + ".StarLevel")) + 1;
		session.Set(equip + " StarLevel=" + star);
		session.Call("OnResponeEquipStarSuccess", (uint)star);
	}

	/// An equipment's rank raised (the rank-up panel's button): the fed materials' exp (an item's ItemStruct
	/// m_EffectValue, equipment its EquipStruct EquipUpgradeExp) fills the EquipUpgradeStruct rows from the equipment's
	/// rank and exp on, up to EquipRankUpMax (the panel reads the materials' exp on the rank's update, so the materials
	/// leave the record after it), and each row's NeedGold for the share of its exp filled is taken, as the panel counts it.
	[Answer("PlayerRequestUpgradeEquip")]
	static void UpgradeEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string equip = "EquipPropertyList[" + (ulong)request.Args[0] + "]";
		var materials = (System.Collections.Generic.List<ConsumeItems>)request.Args[1];
		int template = int.Parse(session.Record.Get(equip + ".TemplateID")), fed = 0, gold = 0;
		foreach (ConsumeItems material in materials)
		{
			if (material.ItemType == (int)GameItemType.GAME_ITEM_TYPE_EQUIP)
				fed += ViSealedDB<EquipStruct>.GetData(int.Parse(session.Record.Get("EquipPropertyList[" + material.ItemID + "].TemplateID"))).EquipUpgradeExp * (int)material.ItemCount;
			else
				fed += ViSealedDB<ItemStruct>.GetData((int)session.Record.Property.ItemPropertyList[session.ItemIndex(material.ItemID)].Property.TemplateID.Value).m_EffectValue * (int)material.ItemCount;
		}
		int rank = int.Parse(session.Record.Get(equip + ".UpgradeLevel")), exp = int.Parse(session.Record.Get(equip + ".UpgradeExp"));
		while (fed > 0 && rank < ConstValue.EquipRankUpMax.Value)
		{
			EquipUpgradeStruct row = ViSealedDB<EquipUpgradeStruct>.GetData(template * 100 + rank);
			if (row.NeedExp <= 0) break;
			int part = System.Math.Min(fed, row.NeedExp - exp);
			gold += (int)((float)part / row.NeedExp * row.NeedGold);
			fed -= part;
			exp += part;
			if (exp >= row.NeedExp)
			{
				rank++;
				exp = 0;
			}
		}
		session.Set(equip + " UpgradeExp=" + exp + " UpgradeLevel=" + rank);
		TakeMaterials(session, materials);
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -gold);
		session.Call("OnResponeEquipUpgradeSuccess", (uint)rank);
	}

	/// An equipment put on a servant (the recommend window's wear button): the servant's slot of the equipment's position
	/// (its EquipStruct row) holds it, then the record's equipment, set whole, names its hero, on which the recommend
	/// window closes and the servant window redraws the slot.
	[Answer("PlayerRequestTakeOnEquip")]
	static void TakeOnEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		TakeOn(session, (uint)request.Args[0], (ulong)request.Args[1]);
	}

	/// One-key wear (the servant window's AutoEquipBtn): each listed equipment is put on the servant as the recommend
	/// window's wear does, then the servant window redraws on OnResponePlayerOneKeyEquipOk.
	[Answer("PlayerRequestOneKeyTakeOnEquip")]
	static void OneKeyTakeOnEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		foreach (ulong equipId in (System.Collections.Generic.List<ulong>)request.Args[1])
			TakeOn(session, (uint)request.Args[0], equipId);
		session.Call("OnResponePlayerOneKeyEquipOk");
	}

	/// The equipment put on the hero: a servant that wore it first loses it (its slot and attributes, as a take-off).
	static void TakeOn(GameSession session, uint hero, ulong equipId)
	{
		string equip = "EquipPropertyList[" + equipId + "]";
		uint wearer = uint.Parse(session.Record.Get(equip + ".EquipHero"));
		if (wearer != 0 && wearer != hero) EmptySlot(session, wearer, equipId);
		string template = session.Record.Get(equip + ".TemplateID");
		EquipStruct row = ViSealedDB<EquipStruct>.GetData(int.Parse(template));
		var servants = session.Record.Property.ServantInPlayerPropertyList;
		for (int i = 0; i < servants.Count; ++i)
			if (servants[i].Property.TemplateID.Value == hero)
				session.Set("ServantInPlayerPropertyList[" + i + "]" + AddEquipAttributes(session, i, equip, 1) + " HeroEquipList.Element" + (row.EquipPositionType.Value - 1) + ".EquipID=" + equipId
					+ " HeroEquipList.Element" + (row.EquipPositionType.Value - 1) + ".TemplateID=" + template
					+ " HeroEquipList.Element" + (row.EquipPositionType.Value - 1) + ".StrengthLevel=" + session.Record.Get(equip + ".StrengthLevel"));
		session.Set(equip + " EquipHero=" + hero, true);
	}

	/// The servant's battle property (record row i) with the equipment's attributes at its strength level added (sign 1)
	/// or taken (sign -1), as the equipment window counts them (UIServantWnd.GetEquipAttrValue); the fields go before the
	/// slot's, whose change the servant window's tip compares against the property before the request.
	static string AddEquipAttributes(GameSession session, int i, string equip, int sign)
	{
		EquipStruct row = ViSealedDB<EquipStruct>.GetData(int.Parse(session.Record.Get(equip + ".TemplateID")));
		int level = int.Parse(session.Record.Get(equip + ".StrengthLevel"));
		string set = "";
		for (int j = 0; j < row.UpgradeAttributeList.Length; ++j)
		{
			EquipStruct.BasicAttribute a = row.UpgradeAttributeList[j];
			if (a.PropertyID == 0) continue;
			string field = "BattleProperty." + (PropertyIndex)a.PropertyID;
			set += " " + field + "=" + (int.Parse(session.Record.Get("ServantInPlayerPropertyList[" + i + "]." + field)) + sign * (a.PropertyValue + a.GrowthValue / ConstValue.PercentDenominator.Value * (level - 1)));
		}
		return set;
	}

	/// An equipment taken off (the equipment window's take-off button): the servant's slot holding it is emptied and the
	/// record's equipment names no hero, which the equipment window follows to the next worn slot.
	[Answer("PlayerRequestTakeOffEquip")]
	static void TakeOffEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong equipId = (ulong)request.Args[1];
		EmptySlot(session, (uint)request.Args[0], equipId);
		session.Set("EquipPropertyList[" + equipId + "] EquipHero=0");
	}

	/// The hero's slot holding the equipment is emptied and its attributes leave the hero's battle property.
	static void EmptySlot(GameSession session, uint hero, ulong equipId)
	{
		var servants = session.Record.Property.ServantInPlayerPropertyList;
		for (int i = 0; i < servants.Count; ++i)
			if (servants[i].Property.TemplateID.Value == hero)
				for (int slot = 0; slot < ReceiveDataServantEquipList.Count; ++slot)
					if (servants[i].Property.HeroEquipList[slot].EquipID.Value == equipId)
						session.Set("ServantInPlayerPropertyList[" + i + "]" + AddEquipAttributes(session, i, "EquipPropertyList[" + equipId + "]", -1)
							+ " HeroEquipList.Element" + slot + ".EquipID=0 HeroEquipList.Element" + slot + ".TemplateID=0");
	}

	/// An item sold from the bag (the sale panel's sell button): the count sold leaves its stack (the entry leaves the bag
	/// with its last one), which the bag redraws, and its price (the ItemStruct row's m_SoldPrice each, as the panel
	/// counts it) arrives as gold.
	[Answer("SaleItem")]
	static void SaleItem(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int num = (int)request.Args[1], i = session.ItemIndex((ulong)request.Args[0]);
		if (i < 0) return;
		ReceiveDataItemProperty item = session.Record.Property.ItemPropertyList[i].Property;
		ItemStruct row = ViSealedDB<ItemStruct>.GetData((int)item.TemplateID.Value);
		session.Set(item.StackCount.Value > num ? "ItemPropertyList[" + i + "] StackCount=" + (item.StackCount.Value - num) : "-ItemPropertyList[" + i + "]");
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, num * row.m_SoldPrice);
	}

	/// A gift opened from the bag (its use button): the client shows the gift's rewards (the RewardStruct row its
	/// ItemStruct row names) from OnResponeGiftBag and the record gets them; the record's stack shrinks by the count
	/// opened (the entry leaves the bag with its last one, as a sale's).
	[Answer("PlayerRequestOpenGiftItems")]
	static void OpenGiftItems(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int count = (int)request.Args[1], i = session.ItemIndex((ulong)request.Args[0]);
		if (i < 0) return;
		ReceiveDataItemProperty item = session.Record.Property.ItemPropertyList[i].Property;
		ItemStruct gift = ViSealedDB<ItemStruct>.GetData((int)item.TemplateID.Value);
		RewardStruct reward = gift == null ? null : ViSealedDB<RewardStruct>.GetData(gift.RandomRewardID);
		var drops = new System.Collections.Generic.List<BattleDropProperty>();
		for (int n = 0; reward != null && n < reward.RewardNodeList.Length; ++n)
		{
			RewardStruct.RewardNode node = reward.RewardNodeList[n];
			if (node == null || node.ItemID == 0) continue;
			drops.Add(GameSession.Drop((int)node.ItemType.Value, (uint)node.ItemID, node.ItemCount * count));
		}
		session.Set(item.StackCount.Value > count ? "ItemPropertyList[" + i + "] StackCount=" + (item.StackCount.Value - count) : "-ItemPropertyList[" + i + "]");
		foreach (BattleDropProperty drop in drops) session.Give(drop.ItemKind, (int)drop.ItemID, drop.ItemNumber);
		session.Call("OnResponeGiftBag", drops);
	}

	// ---- mental books: the smithy's refine, the mental window's slots, combine and transition

	/// A new mental book of the template in the record (its entry keyed by the next free MentalID, at level 1).
	static void GiveMentalBook(GameSession session, int template)
	{
		ulong next = 1;
		foreach (ViStreamUInt64 key in session.Record.Property.MentalBookPropertyList.Array.Keys) next = System.Math.Max(next, key.Value + 1);
		session.Set("MentalBookPropertyList[" + next + "] MentalID=" + next + " TemplateID=" + template + " StrengthLevel=1 EquipHero=0");
	}

	/// Mental books refined (the smithy's refine button): each book leaves the record and its returns arrive as the
	/// refine panel's preview counts them (UITieJiangTiLianPanelComponent.UpdateTiLianRewardView): the book's template
	/// afresh, and the gold and items of each level-up step below its level (MentalBookLevelUpStruct, by its rank); the
	/// panel waits on the success call to show them and redraw.
	[Answer("PlayerRequestMentalMelt")]
	static void MentalMelt(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		var returns = new System.Collections.Generic.List<RewardItems>();
		foreach (ulong id in (System.Collections.Generic.List<ulong>)request.Args[0])
		{
			ReceiveDataMentalBookProperty book = session.Record.Property.MentalBookPropertyList.Array[new ViStreamUInt64(id)].Property;
			MentalBookStruct row = ViSealedDB<MentalBookStruct>.GetData((int)book.TemplateID.Value);
			for (int level = 1; level < book.StrengthLevel.Value; ++level)
			{
				MentalBookLevelUpStruct.MentalBookRankNode node = ViSealedDB<MentalBookLevelUpStruct>.GetData(level).MentalBookRankNodeList[row.MentalRankValue - 1];
				returns.Add(new RewardItems { ItemType = 1, ItemID = (uint)VirtualItemID.GAME_ITEM_ID_GOLD, ItemCount = (uint)node.NeedGold });
				foreach (MentalBookLevelUpStruct.CostItemNode cost in node.CostItemNodeList)
					returns.Add(new RewardItems { ItemType = 1, ItemID = (uint)cost.ItemID, ItemCount = (uint)cost.ItemCount });
			}
			session.Set("-MentalBookPropertyList[" + id + "]");
			GiveMentalBook(session, row.ID);
		}
		session.Give(returns);
		session.Call("OnResponeMentalMeltSuccess");
	}

	/// The record's index of the servant of this template (ServantInPlayerPropertyList), or -1.
	static int ServantIndex(GameSession session, uint hero)
	{
		var servants = session.Record.Property.ServantInPlayerPropertyList;
		for (int i = 0; i < servants.Count; ++i)
			if (servants[i].Property.TemplateID.Value == hero) return i;
		return -1;
	}

	/// A mental book worn (the mental switch window's wear button): the servant's slot asked for holds it and the book
	/// names its hero; the mental window redraws on the servant's slot list.
	[Answer("PlayerRequestEquipMental")]
	static void EquipMental(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		byte slot = (byte)request.Args[0];
		uint hero = (uint)request.Args[1];
		ulong id = (ulong)request.Args[2];
		session.Set("MentalBookPropertyList[" + id + "] EquipHero=" + hero);
		session.Set("ServantInPlayerPropertyList[" + ServantIndex(session, hero) + "] HeroMentalBookList.Element" + slot + ".MentalID=" + id);
		session.Call("OnResponePlayerMentalInfo", slot, id);
	}

	/// A mental book taken off (the mental strengthen window's take-off button): the servant's slot holding it is emptied
	/// and the book names no hero.
	[Answer("PlayerRequestTakeOffMental")]
	static void TakeOffMental(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int i = ServantIndex(session, (uint)request.Args[0]);
		ulong id = (ulong)request.Args[1];
		var slots = session.Record.Property.ServantInPlayerPropertyList[i].Property.HeroMentalBookList;
		session.Set("MentalBookPropertyList[" + id + "] EquipHero=0");
		for (int slot = 0; slot < HeroStruct.MENTAL_BOOK_MAX; ++slot)
			if (slots[slot].MentalID.Value == id) session.Set("ServantInPlayerPropertyList[" + i + "] HeroMentalBookList.Element" + slot + ".MentalID=0");
	}

	/// A mental book levelled up (the mental strengthen window's level-up button): the level-up row of the book's level
	/// (MentalBookLevelUpStruct, the node of its rank) takes its gold and items, as the window shows them, and the book's
	/// level goes up by one; its wearer's slot is sent again, on which the strengthen window redraws the book.
	[Answer("PlayerRequestStrengthMental")]
	static void StrengthMental(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		ReceiveDataMentalBookProperty book = session.Record.Property.MentalBookPropertyList.Array[new ViStreamUInt64(id)].Property;
		MentalBookStruct row = ViSealedDB<MentalBookStruct>.GetData((int)book.TemplateID.Value);
		MentalBookLevelUpStruct.MentalBookRankNode node = ViSealedDB<MentalBookLevelUpStruct>.GetData(book.StrengthLevel.Value).MentalBookRankNodeList[row.MentalRankValue - 1];
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -node.NeedGold);
		foreach (MentalBookLevelUpStruct.CostItemNode cost in node.CostItemNodeList)
			if (cost.ItemID > 0 && cost.ItemCount > 0) session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, cost.ItemID, -cost.ItemCount);
		session.Set("MentalBookPropertyList[" + id + "] StrengthLevel=" + (book.StrengthLevel.Value + 1));
		int i = ServantIndex(session, (uint)book.EquipHero.Value);
		for (int slot = 0; i >= 0 && slot < HeroStruct.MENTAL_BOOK_MAX; ++slot)
			if (session.Record.Property.ServantInPlayerPropertyList[i].Property.HeroMentalBookList[slot].MentalID.Value == id)
				session.Set("ServantInPlayerPropertyList[" + i + "] HeroMentalBookList.Element" + slot + ".MentalID=" + id);
		session.Call("OnResponeMentalStrengthSuccess", 1u);
	}

	/// The first mental book row of the rank whose property is (or, with other, is not) the given one, else 0.
	static int MentalBookOf(int rank, int property, bool other)
	{
		foreach (MentalBookStruct row in ViSealedDB<MentalBookStruct>.Datas)
			if (row.MentalRankValue == rank && (row.PropertyID.Value == property) != other) return row.ID;
		return 0;
	}

	/// Six mental books combined (the combine window's combine button): the gold of their rank (MentalBookComposeCost,
	/// as the window shows it) is taken, and the first book becomes a level-1 book of the next rank (of its property,
	/// else the rank's first row), the other five leaving the record; the window shows the book it gains on that entry's
	/// update.
	[Answer("PlayerRequestComposeMental")]
	static void ComposeMental(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		var ids = (System.Collections.Generic.List<UInt64Property>)request.Args[0];
		ReceiveDataMentalBookProperty first = session.Record.Property.MentalBookPropertyList.Array[new ViStreamUInt64(ids[0].Value)].Property;
		MentalBookStruct row = ViSealedDB<MentalBookStruct>.GetData((int)first.TemplateID.Value);
		int next = MentalBookOf(row.MentalRankValue + 1, row.PropertyID.Value, false);
		if (next == 0) next = MentalBookOf(row.MentalRankValue + 1, 0, true);
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_GOLD, -ConstValue.MentalBookComposeCost.Value[row.MentalRankValue - 1]);
		for (int i = 1; i < ids.Count; ++i) session.Set("-MentalBookPropertyList[" + ids[i].Value + "]");
		session.Set("MentalBookPropertyList[" + ids[0].Value + "] TemplateID=" + next + " StrengthLevel=1");
		session.Call("OnResponeMentalComposeSuccess", (uint)ids[0].Value);
	}

	/// A mental book transformed (the combine window's transition button): the ingots of the rank's next change
	/// (MentalChangeCostStruct, by the record's change count of the rank, as the window shows them) are taken, the
	/// rank's change count goes up by one, and the book becomes the rank's first book of another property.
	[Answer("PlayerRequestMentalChange")]
	static void MentalChange(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		ReceiveDataMentalBookProperty book = session.Record.Property.MentalBookPropertyList.Array[new ViStreamUInt64(id)].Property;
		MentalBookStruct row = ViSealedDB<MentalBookStruct>.GetData((int)book.TemplateID.Value);
		ReceiveDataUInt32Property count;
		session.Record.Property.MentalChangeCountList.TryGetValue(new ViStreamUInt32((uint)row.MentalRankValue), out count);
		uint changes = count == null ? 1 : count.Value.Value + 1;
		int cost = 0;
		foreach (MentalChangeCostStruct change in ViSealedDB<MentalChangeCostStruct>.Datas)
			if (change.MentalRank == row.MentalRankValue && change.MentalChangeCount <= changes) cost = change.ChangeCost;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -cost);
		session.Set("MentalChangeCountList[" + row.MentalRankValue + "] Value=" + changes);
		session.Set("MentalBookPropertyList[" + id + "] TemplateID=" + MentalBookOf(row.MentalRankValue, row.PropertyID.Value, true));
	}
}
