using System.Collections.Generic;
using System.IO;

// Answers of the union's windows: what their code waits for, from the request, the player's union (the run folder's
// faction file, LobbyAnswers.Faction) and the player's record. A union's techs and its donations of the day are rows of
// its faction file after the name and the notice ("tech INDEX LEVEL EXP", "donated COUNT", "created SERVERTIME"; the
// last row of a kind counts; a maze space's rows "entered SPACE PLAYERID ENDFIGHTTIME NAME" and "hit SPACE NOWCOMPLETE NAME",
// a member's score on its rank "score SPACE TOKEN SCORE" and the enemies a fight left "enemies SPACE TRIGGER:HP,...");
// a role that joined a union names its founder's token in server/member-TOKEN.txt, and the unions it applied
// to are server/applies-TOKEN.txt (one union ID a line). No odds are kept here.

static class UnionAnswers
{
	static string RoleSide(string token, string kind) { return Accounts.RoleFile(token).Replace("role-", kind + "-"); }

	/// <summary>The token of the union's founder for a role: the union it joined, else its own.</summary>
	internal static string UnionOf(string token)
	{
		string member = RoleSide(token, "member");
		return File.Exists(member) ? File.ReadAllText(member).Trim() : token;
	}

	/// <summary>Sets the union's kept rows (its techs, its donations of the day) on the union of that founder.</summary>
	internal static void Kept(string token, FactionProperty faction)
	{
		Spaces(faction);
		string[] lines = File.ReadAllLines(RoleSide(token, "faction"));
		for (int i = 2; i < lines.Length; ++i)
		{
			string[] words = lines[i].Split(' ');
			if (words[0] == "tech")
			{
				faction.TechPropertyList[int.Parse(words[1])].TechLevel = int.Parse(words[2]);
				faction.TechPropertyList[int.Parse(words[1])].TechExp = int.Parse(words[3]);
			}
			else if (words[0] == "donated") faction.TodayDonateCount = int.Parse(words[1]);
			else if (words[0] == "created") faction.FactionCreateTime = long.Parse(words[1]);
			else if (words[0] == "entered")
			{
				FactionSpaceProperty space = Slot(faction, uint.Parse(words[1]));
				space.EnterPlayerID = ulong.Parse(words[2]);
				space.EndFightTime = long.Parse(words[3]);
				space.EnterPlayerName = lines[i].Split(' ', 5)[4];
			}
			else if (words[0] == "hit")
			{
				Slot(faction, uint.Parse(words[1])).NowComplete = int.Parse(words[2]);
				Slot(faction, uint.Parse(words[1])).LastHitName = lines[i].Split(' ', 4)[3];
			}
		}
	}

	/// <summary>The slot of a maze space in the union.</summary>
	static FactionSpaceProperty Slot(FactionProperty faction, uint space)
	{
		for (int i = 0; i < FactionSpacePropertyList.Count; ++i)
			if (faction.SpacePropertyList[i].SpaceID == space) return faction.SpacePropertyList[i];
		return new FactionSpaceProperty();
	}

	/// <summary>The faction file of the player's union.</summary>
	static string UnionFile(GameSession session)
	{
		return RoleSide(UnionOf(session.Account[2]), "faction");
	}

	/// <summary>Keeps a row of the union of the player's union.</summary>
	static void Keep(GameSession session, string row)
	{
		File.AppendAllText(UnionFile(session), row + "\n");
	}

	// A maze space's Challenge: the player takes its slot until the end of its prepare time (FactionSpaceStruct
	// PostionTimeMax seconds, in the server's hundredths, as the formation counts it down); the client's shared
	// confirmation, on which it reads the slot again.
	[Answer("PlayerRequestPrepareFactionSpace")]
	static void PrepareSpace(GameSession session, Request request)
	{
		uint space = (uint)request.Args[0];
		long end = GameSession.ServerTime() + ViSealedDB<FactionSpaceStruct>.Data((int)space).PostionTimeMax * 100;
		Keep(session, "entered " + space + " " + session.PlayerId + " " + end + " " + session.Record.Property.RoleName.Value);
		session.Call("OnResponePlayerFactionOk");
	}

	// The formation's Back: the slot is freed; the confirmation, on which the client only resets its request, and the
	// maze's refresh, on which it reads the freed slot again (a second Challenge of the space is not refused).
	[Answer("PlayerRequestLeaveFactionPrepare")]
	static void LeavePrepare(GameSession session, Request request)
	{
		Keep(session, "entered " + (uint)request.Args[0] + " 0 0 ");
		session.Call("OnResponePlayerFactionOk");
		session.Call("OnResponePlayerFactionTimeRefresh");
	}

	/// <summary>The union's maze: as many easy and hard spaces as the row of its copy-space tech's level counts, the first
	/// FactionSpaceStruct rows of each kind, none fought yet.</summary>
	static void Spaces(FactionProperty faction)
	{
		FactionTechnologyStruct tech = ViSealedDB<FactionTechnologyStruct>.GetData(faction.TechPropertyList[UIUnionTechnologyWnd.TECH_INDEX_COPY_SPACE].TechLevel);
		if (tech == null) return;
		int slot = 0, easy = 0, hard = 0;
		foreach (FactionSpaceStruct row in ViSealedDB<FactionSpaceStruct>.Datas)
		{
			bool isEasy = row.SpaceType.Value == (int)FactionSpaceType.FACTION_SPACE_TYPE_EASY;
			if (slot == FactionSpacePropertyList.Count || (isEasy ? easy++ >= tech.EasySpaceCount : hard++ >= tech.HardSpaceCount)) continue;
			FactionSpaceProperty space = faction.SpacePropertyList[slot++];
			space.SpaceID = (uint)row.ID;
			space.TotalValue = row.TotalComplete;
		}
	}

	// A maze space's rank: the scores of the union's members who scored in that space (their last score rows), highest first.
	[Answer("PlayerRequestFactionSpaceRankList")]
	static void FactionSpaceRank(GameSession session, Request request)
	{
		uint space = (uint)request.Args[0];
		Dictionary<string, int> scores = new Dictionary<string, int>();
		foreach (string line in File.ReadAllLines(UnionFile(session)))
			if (line.StartsWith("score " + space + " ")) scores[line.Split(' ')[2]] = int.Parse(line.Split(' ')[3]);
		List<FactionSpaceRankProperty> ranks = new List<FactionSpaceRankProperty>();
		foreach (KeyValuePair<string, int> score in scores)
		{
			if (score.Value == 0) continue;
			PlayerReceiveProperty member = GameSession.RoleRecord(score.Key).Property;
			ranks.Add(new FactionSpaceRankProperty { PlayerID = 1000000 + ulong.Parse(score.Key.Substring(1)), PlayerLevel = member.Level.Value,
				PlayerName = member.RoleName.Value, RankScore = score.Value, ShowHeroID = member.FollowServantId.Value });
		}
		ranks.Sort((a, b) => b.RankScore - a.RankScore);
		session.Call(PlayerClientMethod.METHOD_187_OnResponePlayerFactionSpaceRankList, space, ranks);
	}

	// The formation's Fight: the space starts with its enemies as the last fight left them (the space's last enemies
	// row, "enemies SPACE TRIGGER:HP,..."; none before its first fight).
	[Answer("PlayerRequestEnterFactionSpace")]
	static void EnterSpace(GameSession session, Request request)
	{
		uint space = (uint)request.Args[0];
		List<FactionSpaceEnemy> enemies = new List<FactionSpaceEnemy>();
		foreach (string line in File.ReadAllLines(UnionFile(session)))
			if (line.StartsWith("enemies " + space + " "))
			{
				enemies.Clear();
				foreach (string enemy in line.Split(' ')[2].Split(',', System.StringSplitOptions.RemoveEmptyEntries))
					enemies.Add(new FactionSpaceEnemy { TriggerID = uint.Parse(enemy.Split(':')[0]), LeftHP = int.Parse(enemy.Split(':')[1]) });
			}
		session.Call("OnResponePlayerFactionSpaceEnemies", space, enemies);
	}

	// A maze fight's result (the space, the damage done): the damage goes on the space's progress up to its total, the
	// player named its last hitter, the player's score on the space's rank rises by it, the slot is freed, and the
	// player has one challenge fewer (which the client waits on to settle).
	[Answer("PlayerRequestFightFactionSpaceResult")]
	static void FightSpaceResult(GameSession session, Request request)
	{
		uint space = (uint)request.Args[0];
		int damage = (int)request.Args[1];
		FactionSpaceProperty slot = Slot(LobbyAnswers.Faction(session), space);
		int score = 0;
		foreach (string line in File.ReadAllLines(UnionFile(session)))
			if (line.StartsWith("score " + space + " " + session.Account[2] + " ")) score = int.Parse(line.Split(' ')[3]);
		string name = session.Record.Property.RoleName.Value;
		Keep(session, "hit " + space + " " + System.Math.Min(slot.NowComplete + damage, slot.TotalValue) + " " + name + "\nscore " + space + " " + session.Account[2] + " "
			+ (score + damage) + "\nentered " + space + " 0 0 ");
		session.Set("FactionLeftCount " + (session.Record.Property.FactionLeftCount.Value - 1));
	}

	// The enemies a fight left in a space, kept for its next fight; the client's shared confirmation, on which it settles.
	[Answer("PlayerRequestSetFactionSpaceEnemies")]
	static void SetSpaceEnemies(GameSession session, Request request)
	{
		string enemies = "";
		foreach (FactionSpaceEnemy enemy in (List<FactionSpaceEnemy>)request.Args[1]) enemies += enemy.TriggerID + ":" + enemy.LeftHP + ",";
		Keep(session, "enemies " + (uint)request.Args[0] + " " + enemies);
		session.Call("OnResponePlayerFactionOk");
	}

	/// <summary>The player's applications: the unions of its applies file.</summary>
	internal static List<FactionApplyProperty> Applications(GameSession session)
	{
		List<FactionApplyProperty> applied = new List<FactionApplyProperty>();
		string file = RoleSide(session.Account[2], "applies");
		if (File.Exists(file))
			foreach (string line in File.ReadAllLines(file))
				applied.Add(new FactionApplyProperty { FactionID = uint.Parse(line), PlayerID = session.PlayerId,
					PlayerLevel = session.Record.Property.Level.Value, PlayerName = session.Record.Property.RoleName.Value });
		return applied;
	}

	// A search: the run folder's unions whose name holds the words asked, or whose ID they are.
	[Answer("PlayerRequestFindFaction")]
	static void FindFaction(GameSession session, Request request)
	{
		string words = (string)request.Args[0];
		List<FactionProperty> found = new List<FactionProperty>();
		foreach (FactionProperty f in LobbyAnswers.Unions())
			if (f.FactionName.Contains(words) || f.FactionID.ToString() == words) found.Add(f);
		session.Call("OnResponePlayerFindFaction", found);
	}

	// An application to a union: kept on the player's applications, then the client's shared confirmation.
	[Answer("PlayerRequestJoinFaction")]
	static void JoinFaction(GameSession session, Request request)
	{
		File.AppendAllText(RoleSide(session.Account[2], "applies"), (ulong)request.Args[0] + "\n");
		session.Call("OnResponePlayerFactionOk");
	}

	// One-key join: the player joins the run folder's first union (its founder's token kept as the player's union).
	[Answer("PlayerRequestOneKeyJoinFaction")]
	static void OneKeyJoinFaction(GameSession session, Request request)
	{
		List<FactionProperty> unions = LobbyAnswers.Unions();
		if (unions.Count == 0)
		{
			GameSession.Log("no union to join for " + session.Account[2]);
			return;
		}
		File.WriteAllText(RoleSide(session.Account[2], "member"), "T" + unions[0].FactionID + "\n"); // a founder's token is "T" + its union's ID
		session.Call("OnResponePlayerFactionOk");
	}

	// A tech donation: its cost row's price leaves the player (gold or ingots), the player's donations of the day and
	// union money rise by the row, and the union's tech gains the row's exp, rising a level each time it reaches the
	// next level's need (FactionTechnologyStruct); the union's donations of the day rise too. The donate result names
	// the tech with its new level and exp.
	[Answer("PlayerRequestFactionTechDonate")]
	static void TechDonate(GameSession session, Request request)
	{
		TechDonateCostStruct cost = ViSealedDB<TechDonateCostStruct>.Data((int)(uint)request.Args[0]);
		byte tech = (byte)request.Args[1];
		FactionProperty union = LobbyAnswers.Faction(session);
		FactionTechProperty held = union.TechPropertyList[tech];
		int level = held.TechLevel, exp = held.TechExp + cost.AddTechExp;
		for (FactionTechnologyStruct next = ViSealedDB<FactionTechnologyStruct>.GetData(level + 1);
			next != null && exp >= next.TechExpNodeList[tech].TechNeedExp; next = ViSealedDB<FactionTechnologyStruct>.GetData(level + 1))
		{
			exp -= next.TechExpNodeList[tech].TechNeedExp;
			++level;
		}
		File.AppendAllText(UnionFile(session), "tech " + tech + " " + level + " " + exp + "\ndonated " + (union.TodayDonateCount + cost.AddDonateCount) + "\n");
		PlayerReceiveProperty p = session.Record.Property;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, cost.ItemID, -cost.ItemCount);
		session.Set("FactionMoney " + (p.FactionMoney.Value + cost.AddFactionMoney));
		session.Set("FactionDonateCount " + (p.FactionDonateCount.Value + cost.AddDonateCount));
		session.Call("OnResponePlayerFactionDonateResult", tech, level, exp);
	}

	// A donation box opened: its reward row is given and the box is marked opened in the record.
	[Answer("PlayerRequestFactionDonateReward")]
	static void DonateReward(GameSession session, Request request)
	{
		uint box = (uint)request.Args[0];
		session.Give(GameSession.RewardItemsOf(ViSealedDB<TechDonateRewardStruct>.Data((int)box).FactionRewardID.PData));
		session.Set("FactionDonateRewardList[" + box + "] Value=" + box);
	}

	// The casino's reset: one reset more in the record, and every card of the record turns face down again.
	[Answer("PlayerRequestResetFactionCasino")]
	static void ResetCasino(GameSession session, Request request)
	{
		PlayerReceiveProperty p = session.Record.Property;
		session.Set("CasinoResetCount " + (p.CasinoResetCount.Value + 1));
		for (int i = 0; i < p.FactionCasinoItemList.Count; ++i) session.Set("FactionCasinoItemList[" + i + "] AlreadyOpened=0");
	}

	// A casino card opened: the record's card in the slot of the request turns face up (the update the casino waits on).
	[Answer("PlayerRequestOpenFactionCasinoCard")]
	static void OpenCasinoCard(GameSession session, Request request)
	{
		session.Set("FactionCasinoItemList[" + (byte)request.Args[0] + "] AlreadyOpened=1");
	}

	// A union store buy: the record's goods of the slot asked (FactionShopItemList) are bought for their MarketShopStruct
	// row's price, their items given and the slot marked bought.
	[Answer("BuyFactionShopItem")]
	static void BuyFactionShopItem(GameSession session, Request request)
	{
		ushort slot = (ushort)(uint)request.Args[0];
		ReceiveDataMarketShopItemProperty goods;
		if (!session.Record.Property.FactionShopItemList.TryGetValue(new ViStreamUInt16(slot), out goods)) return;
		MarketShopStruct.ShopItemNode node = ViSealedDB<MarketShopStruct>.Data((int)goods.TemplateID.Value).ShopItemNodeList[goods.RandomIndex.Value];
		for (int i = 0; i < node.CostNeedNodeList.Length; i++)
			if (node.CostNeedNodeList[i].ItemID != 0 && node.CostNeedNodeList[i].ItemCount != 0)
				session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, node.CostNeedNodeList[i].ItemID, -node.CostNeedNodeList[i].ItemCount);
		session.Give((GameItemType)node.BuyItemType.Value, node.BuyItemID, node.BuyItemCount);
		session.Set("FactionShopItemList[" + slot + "] AlreadyBuy=1");
	}
}
