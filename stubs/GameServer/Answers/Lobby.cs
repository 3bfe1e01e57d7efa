// Answers of the lobby group (tower, arena and ranks, activities, JiangHu lobby, world boss, stronghold, hang-up,
// union): the replies that these windows' code waits on, built from the request and the player's record. A list of
// other players holds only what the record names: the player itself (this stand-in serves one player and keeps no
// ladder).
using System;
using System.Collections.Generic;

static class LobbyAnswers
{
	static PlayerReceiveProperty P(GameSession s) { return s.Record.Property; }

	// The JiangHu lobby button: entry is allowed, so the client loads the lobby space (OnEnterJiangHuLobby).
	[Answer("OnRequestEnterMSpace")]
	static void EnterMSpace(GameSession session, Request request)
	{
		session.Call("OnResponeEnterMSpace", (uint)request.Args[0], 1u);
	}

	// The arena window's rivals: the player's own entry at its arena rank and the arena's other player (BattleKinds.cs).
	[Answer("ReqArenaFightEnemyList")]
	static void ArenaRivals(GameSession session, Request request)
	{
		session.Call("OnResponePlayerArenaFightList", new List<ArenaRankProperty> { Self(session), BattleKindsAnswers.RivalRow() });
	}

	// The arena rank list of the rank window.
	[Answer("ReqArenaRankTopList")]
	static void ArenaRanks(GameSession session, Request request)
	{
		session.Call("OnUpdateArenaRankInfo", new List<ArenaRankProperty> { Self(session) });
	}

	static ArenaRankProperty Self(GameSession session)
	{
		PlayerReceiveProperty p = P(session);
		return new ArenaRankProperty
		{
			ArenaRank = p.ArenaRank.Value, FightPower = (int)p.FightPower.Value, PlayerID = session.PlayerId,
			PlayerLevel = p.Level.Value, PlayerName = p.RoleName.Value, ServantTemplateID = p.FollowServantId.Value,
		};
	}

	// The rank window's other lists: the client reads the first entry as the player's own and the rest as the
	// ranking, which on this server of one player is the player, ranked first.
	[Answer("PlayerRequestRankTopList")]
	static void RankTopList(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		switch ((UIRankWnd.GameRankTypeEnum)(byte)request.Args[0])
		{
			case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_LEVEL:
				LevelRankProperty level = new LevelRankProperty {
					PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value, ServantID = p.FollowServantId.Value };
				session.Call("OnResponePlayerLevelRankList", 1, new List<LevelRankProperty> { level, level });
				break;
			case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_TEAM_FIGHTPOWER:
				TotalFightRankProperty power = new TotalFightRankProperty {
					PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value, ServantID = p.FollowServantId.Value,
					TotalFightPower = (int)p.FightPower.Value };
				session.Call("OnResponePlayerTotalFightRankList", 1, new List<TotalFightRankProperty> { power, power });
				break;
			case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_CRAFT:
				// The tower rank: the highest floor the record holds stars for.
				int stage = 0;
				foreach (ViStreamUInt32 floor in p.CraftSpacePropertyList.Array.Keys) stage = Math.Max(stage, (int)floor.Value);
				// The record keeps no time a floor was reached: its floors are the player file's, reached at the first login.
				CraftRankProperty craft = new CraftRankProperty {
					MaxCraftStage = stage, PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value,
					ServantID = p.FollowServantId.Value, ReachTime = p.FirstLoginTime.Value };
				session.Call("OnResponePlayerCraftRankList", 1, new List<CraftRankProperty> { craft, craft });
				break;
			case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_SERVANT_FIGHTPOWER:
				// The hero power rank: the record's strongest servant.
				ReceiveDataServantInPlayerProperty top = null;
				foreach (var servant in p.ServantInPlayerPropertyList.Array)
					if (top == null || servant.Property.FightPower.Value > top.FightPower.Value) top = servant.Property;
				SingleFightRankProperty hero = new SingleFightRankProperty {
					HeroFightPower = top.FightPower.Value, PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value,
					TopFightHeroID = top.TemplateID.Value, TopHeroStar = top.HeroStar.Value };
				session.Call("OnResponePlayerSingleFightRankList", 1, new List<SingleFightRankProperty> { hero, hero });
				break;
			case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_ROUND:
				RoundFightRankProperty round = new RoundFightRankProperty {
					PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value, PlayerRoundScore = p.RoundFightScore.Value,
					ServantID = p.FollowServantId.Value };
				session.Call("OnResponePlayerRoundFightRankList", 1, new List<RoundFightRankProperty> { round, round });
				break;
			case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WUDAOHUI:
				// The WuDaoHui rank: the week's wins.
				WudaoFightRankProperty wudao = new WudaoFightRankProperty {
					FightWinCount = p.WudaoWeekWinCount.Value, PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value,
					ServantID = p.FollowServantId.Value };
				session.Call("OnResponePlayerWudaoFightRankList", 1, new List<WudaoFightRankProperty> { wudao, wudao });
				break;
			case (UIRankWnd.GameRankTypeEnum)15:
				// Kind 15 (UIUnionLevelChapterWnd.RequestTurntableScoreRank): the union copy's score rank, the player's union first
				// (no copy is fought here, so no score); a player of no union is unranked, with an empty entry of its own.
				FactionProperty f = Faction(session);
				FactionScoreRankProperty own = new FactionScoreRankProperty {
					FactionLevel = f.FactionLevel, FactionName = f.FactionName ?? "", ShowHeroID = f.MasterShowHeroID };
				List<FactionScoreRankProperty> unions = new List<FactionScoreRankProperty> { own };
				if (f.FactionID != 0) unions.Add(own);
				session.Call(PlayerClientMethod.METHOD_93_OnResponePlayerFactionSpaceRankList, f.FactionID != 0 ? 1 : 0, unions);
				break;
		}
	}

	// The player's union, kept in the run folder beside the role (server/faction-TOKEN.txt: its name, then its notice,
	// then the union's rows of UnionAnswers.Kept), since the player record holds none: made by the create request, read by the union's lookups.
	static string FactionFile(string token) { return Accounts.RoleFile(token).Replace("role-", "faction-"); }

	internal static FactionProperty Faction(GameSession session) { return Faction(session.Account[2]); }

	/// <summary>The union the role of the account's token founded (its number the union's ID, the role its master), or
	/// an empty union.</summary>
	static FactionProperty Faction(string token)
	{
		token = UnionAnswers.UnionOf(token);
		string file = FactionFile(token);
		if (!System.IO.File.Exists(file)) return new FactionProperty();
		string[] lines = System.IO.File.ReadAllLines(file);
		PlayerReceiveProperty master = GameSession.RoleRecord(token).Property;
		FactionProperty faction = new FactionProperty {
			FactionID = uint.Parse(token.Substring(1)), FactionLevel = 1, FactionName = lines[0], MasterName = master.RoleName.Value, MemberCount = 1,
			MasterShowHeroID = master.FollowServantId.Value, NoticeMessage = lines.Length > 1 ? lines[1] : "" };
		// A new union's buildings (hall, casino, ...) stand at level 1.
		for (int i = 0; i < FactionTechPropertyList.Count; ++i) faction.TechPropertyList[i].TechLevel = 1;
		UnionAnswers.Kept(token, faction);
		return faction;
	}

	// The union window opens on the reply about the player's union, a card on another player's (the player ID asked:
	// 1000000 + its account's number): the one that player made, else an empty union.
	[Answer("PlayerRequestFactionOfPlayerID")]
	static void FactionOfPlayer(GameSession session, Request request)
	{
		session.Call("OnResponePlayerFactionOfPlayerID", Faction("T" + ((ulong)request.Args[0] - 1000000)));
	}

	// A union made by the player, of the name asked, with the player as its master and made now: its reply is the player's union.
	[Answer("PlayerRequestCreateFaction")]
	static void CreateFaction(GameSession session, Request request)
	{
		System.IO.File.WriteAllText(FactionFile(session.Account[2]), (string)request.Args[0] + "\n\ncreated " + GameSession.ServerTime() + "\n");
		session.Call("OnResponePlayerFactionOfPlayerID", Faction(session));
	}

	// The union's notice is kept; the client's shared confirmation follows.
	[Answer("PlayerRequestSetFactionNotice")]
	static void FactionNotice(GameSession session, Request request)
	{
		string[] lines = System.IO.File.ReadAllLines(FactionFile(session.Account[2]));
		lines[1] = ((string)request.Args[0]).Replace("\n", " ");
		System.IO.File.WriteAllLines(FactionFile(session.Account[2]), lines);
		session.Call("OnResponePlayerFactionOk");
	}

	// The members of the player's union: the player, as its master (position 2, which the client shows as the master) or
	// as a member who joined it (position 0).
	[Answer("PlayerRequestFactionMemberList")]
	static void FactionMembers(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		List<FactionMemberProperty> members = new List<FactionMemberProperty>();
		if (Faction(session).FactionID == (ulong)request.Args[0])
			members.Add(new FactionMemberProperty {
				FactionID = 1, FactionPositon = UnionAnswers.UnionOf(session.Account[2]) == session.Account[2] ? 2 : 0, PlayerID = session.PlayerId,
				PlayerLevel = p.Level.Value, PlayerName = p.RoleName.Value, ShowHeroID = p.FollowServantId.Value, VipLevel = (int)p.VIPLevel.Value });
		session.Call("OnResponePlayerFactionMemberList", members);
	}

	// Nobody else plays on this server, so nobody applies.
	[Answer("PlayerRequestFactionApplyList")]
	static void FactionApplications(GameSession session, Request request)
	{
		session.Call("OnResponePlayerFactionApplyList", new List<FactionApplyProperty>());
	}

	// The union list of a player without a union: the unions founded in the run folder (its faction files), and the
	// player's applications (UnionAnswers.Applications).
	[Answer("PlayerRequestFactionList")]
	static void FactionList(GameSession session, Request request)
	{
		List<FactionRankProperty> unions = new List<FactionRankProperty>();
		foreach (FactionProperty f in Unions())
			unions.Add(new FactionRankProperty { FactionID = f.FactionID, FactionLevel = f.FactionLevel, FactionName = f.FactionName, MasterName = f.MasterName,
				MasterShowHeroID = f.MasterShowHeroID, MemberCount = f.MemberCount, NoticeMessage = f.NoticeMessage });
		session.Call("OnResponePlayerFactionList", unions, UnionAnswers.Applications(session));
	}

	/// <summary>The unions founded in the run folder (its faction files).</summary>
	internal static List<FactionProperty> Unions()
	{
		List<FactionProperty> unions = new List<FactionProperty>();
		foreach (string file in System.IO.Directory.GetFiles(Accounts.Folder, "faction-*.txt"))
			unions.Add(Faction(System.IO.Path.GetFileNameWithoutExtension(file).Substring("faction-".Length)));
		return unions;
	}

	[Answer("PlayerRequestFactionInviteList")]
	static void FactionInvites(GameSession session, Request request)
	{
		session.Call("OnResponePlayerFactionInviteList", new List<PlayerFactionInvite>());
	}

	// The stronghold window of a kind: the strongholds of that kind that the server runs (www/strongholds.txt) with
	// their output; the player holds none of them.
	[Answer("PlayerRequestStrongholdGeneralOfType")]
	static void StrongholdsOfType(GameSession session, Request request)
	{
		List<StrongholdGerneralProperty> strongholds = new List<StrongholdGerneralProperty>();
		foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "www", "strongholds.txt")))
		{
			string[] words = line.Split(' ');
			if (line.StartsWith("#") || words.Length < 3) continue;
			if (uint.Parse(words[1]) == (uint)request.Args[0])
				strongholds.Add(new StrongholdGerneralProperty { ID = uint.Parse(words[0]), OutputPerHour = int.Parse(words[2]) });
		}
		session.Call("OnResponePlayerStrongholdGeneralOfType", strongholds, new List<StrongholdProperty>(), new ExtraStrongholdInfo());
	}

	// A stronghold level's detail: the server's strongholds of that StrongholdStruct row (www/strongholds.txt, ID / 1000),
	// held by nobody.
	[Answer("PlayerRequestStrongholdFightList")]
	static void StrongholdFightList(GameSession session, Request request)
	{
		List<StrongholdProperty> strongholds = new List<StrongholdProperty>();
		foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "www", "strongholds.txt")))
		{
			string[] words = line.Split(' ');
			if (!line.StartsWith("#") && words.Length >= 3 && uint.Parse(words[0]) / 1000 == (uint)request.Args[0])
				strongholds.Add(new StrongholdProperty { ID = uint.Parse(words[0]), DefenceList = new ArenaDefencePropertyList() });
		}
		session.Call("OnResponePlayerStrongholdFightList", strongholds);
	}

	// The hang-up window's fights: the record holds none since the hang began (no fight is played here), so an empty
	// result with nothing gained.
	[Answer("PlayerRequestNextShowFightList")]
	static void HangShowFights(GameSession session, Request request)
	{
		session.Call("OnResponePlayerHangShowResult", new HangRewardItem());
	}

	// The reward of the player's first hang-up event (the record's HangRandomEventList): its event row's reward items,
	// given, and the event leaves the record (claimed once).
	[Answer("PlayerRequestHangEventReward")]
	static void HangEventReward(GameSession session, Request request)
	{
		var events = P(session).HangRandomEventList;
		HangEventStruct row = events.Count == 0 ? null : ViSealedDB<HangEventStruct>.GetData((int)events[0].Property.Value.Value);
		List<RewardItems> rewards = GameSession.RewardItemsOf(row == null ? null : ViSealedDB<RewardStruct>.GetData(row.RewardStruct));
		session.Give(rewards);
		if (events.Count > 0) session.Set("-HangRandomEventList[0]");
		session.Call("OnResponePalyerReveiveEventReward", rewards);
	}

	// The round-fight window's own line: the player's score, rank and level from the record.
	[Answer("PlayerRequestRoundFightSelfMessage")]
	static void RoundFightSelf(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		session.Call("OnResponePlayerRoundFightSelfMessage", new RoundFightTargetMessage {
			PlayerLevel = p.Level.Value, PlayerName = p.RoleName.Value, RoundFightRank = p.RoundFightRank.Value,
			RoundFightScore = p.RoundFightScore.Value, ServantID = p.FollowServantId.Value });
	}

	// A round-fight search finds the server's other player (www/rival.txt, BattleKindsAnswers.Rival): its servants and
	// its line (name, level, score and rank as its record holds them); the search spends one of the day's fights.
	[Answer("PlayerRequestEnterRoundFight")]
	static void EnterRoundFight(GameSession session, Request request)
	{
		PlayerReceiveProperty r = BattleKindsAnswers.Rival.Property;
		List<ServantInPlayerProperty> servants = new List<ServantInPlayerProperty>();
		foreach (var servant in r.ServantInPlayerPropertyList.Array)
		{
			Made(servant.Property);
			servants.Add(servant.Property);
		}
		session.Set("RoundLeftCount " + (P(session).RoundLeftCount.Value - 1));
		session.Call("OnResponePlayerRoundFightHeroList", servants, new RoundFightTargetMessage {
			PlayerLevel = r.Level.Value, PlayerName = r.RoleName.Value, RoundFightRank = r.RoundFightRank.Value,
			RoundFightScore = r.RoundFightScore.Value, ServantID = r.FollowServantId.Value });
	}

	// A round fight's result (RoundSpace.HandleRoundFightOver: the bouts won, the picked heroes): three bouts of five won
	// is a victory (as the client counts it), which the record counts among its wins, else among its losses; no shipped
	// row gives a score or a reward for it, so the reply holds none.
	[Answer("PlayerRequestNotifyRoundFightResult")]
	static void RoundFightResult(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		if ((int)request.Args[0] >= 3) session.Set("RoundTotalWinCount " + (p.RoundTotalWinCount.Value + 1));
		else session.Set("RoundTotalFailCount " + (p.RoundTotalFailCount.Value + 1));
		session.Call("OnResponePlayerRoundFightResult", new List<RewardItems>());
	}

	/// <summary>Makes the fields of a record node that no row has set (a node makes them when they are first listed).</summary>
	static void Made(ViReceiveDataNode node)
	{
		foreach (ViReceiveDataNode child in PlayerRecord.Children(node)) Made(child);
	}

	// The round fight's rank up: the record's rank becomes the tier (RoundFightStruct row) its score has reached.
	[Answer("PlayerRequestRoundFightRankUp")]
	static void RoundFightRankUp(GameSession session, Request request)
	{
		int score = P(session).RoundFightScore.Value;
		foreach (RoundFightStruct row in ViSealedDB<RoundFightStruct>.Datas)
			if (row.NeedScoreMin <= score && score <= row.NeedScoreMax) session.Set("RoundFightRank " + row.ID);
	}

	// A bought round fight: the price the client showed (the CostItemStruct row of the next buy, as
	// LocalPlayerControler.BuyCostItemStruct picks it) leaves the ingots, and the record counts one fight more and
	// one buy more.
	[Answer("PlayerRequestBuyRoundFightCount")]
	static void BuyRoundFightCount(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		int rows = ViSealedDB<CostItemStruct>.Datas.Count;
		CostItemStruct cost = ViSealedDB<CostItemStruct>.Data(Math.Min(p.RoundBuyCount.Value + 1, rows - 1));
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.YuanBao, -cost.RoundFightBuyCost);
		session.Set("RoundBuyCount " + (p.RoundBuyCount.Value + 1));
		session.Set("RoundLeftCount " + (p.RoundLeftCount.Value + 1));
	}

	// WuDaoHui's daily box (and its tier-up button): the reward of the record's tier and bracket (the WuDaoFightStruct
	// row of the week's wins, its first bracket node holding those wins and the player's level, as the client's
	// UIWuDaoHuiWnd.ScreenRewardForDisplay picks it), given; the record counts it received, which redraws the reward window
	// (Player.OnResponeWudaoStageReward has no client method to be called by).
	[Answer("OnRequestReceiveWuDaoStageReward")]
	static void WuDaoStageReward(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		WuDaoFightStruct site = null;
		foreach (WuDaoFightStruct row in ViSealedDB<WuDaoFightStruct>.Datas)
			if (site == null || p.WudaoWeekWinCount.Value >= row.ID) site = row;
		RewardStruct reward = null;
		for (int i = 0; site != null && reward == null && i < site.WudaoScreenNodeList.Length; i++)
		{
			WuDaoFightStruct.WudaoScreenNode node = site.WudaoScreenNodeList[i];
			if (node.WeekWinMin <= p.WudaoWeekWinCount.Value && p.WudaoWeekWinCount.Value <= node.WeekWinMax
				&& node.LimitLevelMin <= p.Level.Value && p.Level.Value <= node.LimitLevelMax)
				reward = node.ScreenReward.PData;
		}
		List<RewardItems> items = GameSession.RewardItemsOf(reward);
		session.Give(items);
		session.Set("WudaoRewardReceiveCount " + (p.WudaoRewardReceiveCount.Value + 1));
	}

	// WuDaoHui's reset: the price the client showed (the CostItemStruct row after the day's resets) leaves the ingots,
	// the day's reset count rises (OperationCountList) and the bracket starts again from its first match.
	[Answer("PlayerRequestResetWudaoEnemies")]
	static void ResetWudaoEnemies(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		uint kind = (uint)OperationType.OPERATION_TYPE_RESET_WUDAO_ENEMIES;
		ReceiveDataInt32Property done;
		int resets = p.OperationCountList.TryGetValue(new ViStreamUInt32(kind), out done) ? done.Value.Value : 0;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.YuanBao, -ViSealedDB<CostItemStruct>.Datas[resets + 1].WudaoFightBuyCost);
		session.Set("OperationCountList[" + kind + "] Value=" + (resets + 1));
		session.Set("WuDaoScreen 0");
	}

	// A WuDaoHui match's result (accumulateScore 1 on a win): a win moves the bracket to its next rival (the entry whose
	// CurrentScreen is the next round) and counts the day's and the week's wins.
	[Answer("OnRequestWDSChallengeResult")]
	static void WDSChallengeResult(GameSession session, Request request)
	{
		PlayerReceiveProperty p = P(session);
		if ((uint)request.Args[1] == 0) return;
		session.Set("WuDaoScreen " + (p.WuDaoScreen.Value + 1));
		session.Set("WudaoDailyWinCount " + (p.WudaoDailyWinCount.Value + 1));
		session.Set("WudaoWeekWinCount " + (p.WudaoWeekWinCount.Value + 1));
	}

	// Before a lost WuDaoHui match's result: the team's and the rival's heroes as the fight left them (HP left, skill
	// cooldowns), kept for the next match.
	[Answer("PlayerRequestSetWudaoFigthData")]
	static void SetWudaoFightData(GameSession session, Request request)
	{
		KeepWudaoHeroes(session, "WudaoSelfHeroList", (List<WudaoHeroProperty>)request.Args[1]);
		KeepWudaoHeroes(session, "WudaoEnemyHeroList", (List<WudaoHeroProperty>)request.Args[2]);
	}

	static void KeepWudaoHeroes(GameSession session, string list, List<WudaoHeroProperty> heroes)
	{
		for (int i = 0; i < heroes.Count; ++i)
		{
			SkillCDList cd = heroes[i].WudaoHeroSkillCDList;
			session.Set(list + "[" + i + "] HeroID=" + heroes[i].HeroID + " LeftHP=" + heroes[i].LeftHP + " WudaoHeroSkillCDList.Element0=" + cd.Element0
				+ " WudaoHeroSkillCDList.Element1=" + cd.Element1 + " WudaoHeroSkillCDList.Element2=" + cd.Element2);
		}
	}

	// A WuDaoHui match: the bracket's rival of the request (the record's WuDaoEnemyList entry) fights with the server's
	// other player's servants (www/rival.txt), no friend skills.
	[Answer("OnRequestWuDaoSiteChallenge")]
	static void WuDaoSiteChallenge(GameSession session, Request request)
	{
		List<ServantInPlayerProperty> servants = new List<ServantInPlayerProperty>();
		foreach (var servant in BattleKindsAnswers.Rival.Property.ServantInPlayerPropertyList.Array)
		{
			Made(servant.Property);
			servants.Add(servant.Property);
		}
		session.Call("OnResponeWuDaoSiteChallenge", P(session).WuDaoEnemyList[(int)(uint)request.Args[0]].Property.PlayerID.Value, servants, new FriendSkillList());
	}
}
