// Answers of the other battle kinds (arena, world boss, trial and the activity spaces): entering their spaces and
// settling their results with the messages the client's code reads. The arena's other player is the record of
// www/rival.txt (in the player file's format); the spaces and their NPCs are the shared data rows, as for the levels.
using System;
using System.Collections.Generic;
using System.IO;

static class BattleKindsAnswers
{
	public const ulong RivalId = 3000001;
	const int ArenaDefence = 213;   // the arena defence line-up (SpaceServantStruct 213), as in the player file

	static PlayerRecord s_rival;

	/// <summary>The arena's other player: the record of www/rival.txt.</summary>
	public static PlayerRecord Rival
	{
		get
		{
			if (s_rival == null)
			{
				s_rival = new PlayerRecord();
				s_rival.ApplyFile(Path.Combine(AppContext.BaseDirectory, "www", "rival.txt"));
			}
			return s_rival;
		}
	}

	/// <summary>The rival's row of the arena list: its rank, power and the three places of its defence line-up.</summary>
	public static ArenaRankProperty RivalRow()
	{
		PlayerReceiveProperty p = Rival.Property;
		ArenaRankProperty row = new ArenaRankProperty {
			ArenaRank = p.ArenaRank.Value, FightPower = (int)p.FightPower.Value, PlayerID = RivalId, PlayerLevel = p.Level.Value,
			PlayerName = p.RoleName.Value, ServantTemplateID = p.FollowServantId.Value };
		List<ServantInPlayerProperty> team = RivalTeam();
		for (int i = 0; i < team.Count && i < ArenaDefencePropertyList.Count; ++i)
		{
			ArenaDefenceProperty place = row.DefenceList[i];
			place.ID = (uint)team[i].ID; place.TemplateID = team[i].TemplateID; place.Level = team[i].HeroLevel;
			place.Rank = team[i].HeroRank; place.Star = team[i].HeroStar; place.FightPower = (uint)team[i].FightPower;
		}
		return row;
	}

	/// <summary>The servants of the rival's arena defence line-up, as the record holds them.</summary>
	static List<ServantInPlayerProperty> RivalTeam()
	{
		List<ServantInPlayerProperty> team = new List<ServantInPlayerProperty>();
		ReceiveDataSpaceServantProperty defence;
		if (!Rival.Property.SpaceServantPropertyList.TryGetValue(new ViStreamUInt32(ArenaDefence), out defence)) return team;
		for (int i = 0; i < ReceiveDataServantList.Count; ++i)
			foreach (var servant in Rival.Property.ServantInPlayerPropertyList.Array)
				if (defence.Servants[i].Value != 0 && servant.Property.TemplateID.Value == defence.Servants[i].Value)
				{
					Made(servant.Property);
					team.Add(servant.Property);
				}
		return team;
	}

	/// <summary>Makes the fields of a record node that no row has set (a node makes them when they are first listed).</summary>
	static void Made(ViReceiveDataNode node)
	{
		foreach (ViReceiveDataNode child in PlayerRecord.Children(node)) Made(child);
	}

	/// <summary>The kind of the space the result names (SpaceStruct.FightSpaceType), 0 for none.</summary>
	static int Kind(uint spaceId)
	{
		SpaceStruct space = ViSealedDB<SpaceStruct>.GetData((int)spaceId);
		return space == null ? 0 : (int)space.FightSpaceType.Value;
	}

	/// <summary>Whether a battle result of this space is settled here rather than as a level's.</summary>
	public static bool SettledHere(uint spaceId)
	{
		int kind = Kind(spaceId);
		return kind == (int)SpaceType.ARENA_SPACE || kind == (int)SpaceType.ACTIVITY_SPACE;
	}

	// An elite level entered (as a level, GotoSpace answers the entry): one of its tries today (SpaceStruct ChallengeTimes)
	// is counted in its record row, which the level info's count reads.
	[Answer("GotoSpace")]
	[Answer("SpaceFightAgain")]
	static void EnterEliteSpace(GameSession session, Request request)
	{
		uint spaceId = (uint)request.Args[0];
		if (Kind(spaceId) != (int)SpaceType.ELITE_SPACE) return;
		ReceiveDataEliteSpaceProperty record;
		int entered = session.Record.Property.EliteSpaceRecordList.TryGetValue(new ViStreamUInt32(spaceId), out record) ? record.TodayEnterCount.Value : 0;
		session.Set("EliteSpaceRecordList[" + spaceId + "] TodayEnterCount=" + (entered + 1));
	}

	// The arena challenge: the rival's defence line-up enters the arena space against the player's.
	[Answer("ReqArenaBattle")]
	static void ArenaBattle(GameSession session, Request request)
	{
		if ((ulong)request.Args[0] != RivalId) return;
		session.Call(PlayerClientMethod.METHOD_19_OnEnterArenaSpace, (uint)ConstValue.ArenaSpaceID.Value, RivalTeam(), new FriendSkillList());
	}

	// The arena result the client sent: a win over a better-ranked rival takes its rank (Ret 1, the ranks change
	// places), a win over a lower one keeps the player's (Ret 0), a loss keeps it (Ret 2). The result window's two rows
	// are the player and the rival at their ranks after the fight.
	[Answer("OnNotifyBattleSpaceResult")]
	static void ArenaResult(GameSession session, Request request)
	{
		BattleSpaceResult result = (BattleSpaceResult)request.Args[0];
		if (Kind(result.SpaceID) != (int)SpaceType.ARENA_SPACE) return;
		PlayerReceiveProperty p = session.Record.Property, r = Rival.Property;
		int from = p.ArenaRank.Value, rivalRank = r.ArenaRank.Value;
		bool win = result.IsFightWin == 1, exchange = win && rivalRank < from;
		ArenaBattleResultProperty ret = new ArenaBattleResultProperty {
			Ret = !win ? 2 : exchange ? 1 : 0, FromRank = from, ToRank = exchange ? rivalRank : from, FromBestRank = p.ArenaBestRank.Value };
		ret.ArenaExtraMessgeList.Add(new ArenaExtraMessge {
			ArenaRank = ret.ToRank, PlayerLevel = p.Level.Value, RoleName = p.RoleName.Value, TemplateID = p.FollowServantId.Value });
		ret.ArenaExtraMessgeList.Add(new ArenaExtraMessge {
			ArenaRank = exchange ? from : rivalRank, PlayerLevel = r.Level.Value, RoleName = r.RoleName.Value, TemplateID = r.FollowServantId.Value });
		if (exchange)
		{
			session.Set("ArenaRank " + rivalRank);
			if (rivalRank < ret.FromBestRank) session.Set("ArenaBestRank " + rivalRank);
		}
		session.Call(PlayerClientMethod.METHOD_31_OnArenaBattleResult, ret);
	}

	// ---- the world boss: the boss of its space's birth trigger (SpaceStruct 10501, the space the world boss window's
	// fight names), at its full HP (MonsterBasic) less the kept fights' damage; the fight's result is answered with the
	// damage the client sent.
	const uint WorldBossSpace = 10501;

	static MonsterBasic WorldBoss()
	{
		foreach (TriggerObjectStruct trigger in ViSealedDB<TriggerObjectStruct>.Datas)
			if (trigger.Type == 1 && trigger.ID / 10000 == WorldBossSpace)
				return ViSealedDB<MonsterBasic>.GetData(trigger.MonsterID);
		return null;
	}

	/// <summary>The boss's HP left: its full HP less the damage of the kept fights (none below 0).</summary>
	static ulong HpLeft(MonsterBasic boss)
	{
		long left = boss.HP;
		foreach (string[] fight in Fights()) left -= Math.Max(int.Parse(fight[2]), 0);
		return (ulong)Math.Max(left, 0);
	}

	// The world boss window's data: the boss, its name, level and HP left; no wait before the next fight.
	[Answer("ReqWorldBossData")]
	static void WorldBossData(GameSession session, Request request)
	{
		MonsterBasic boss = WorldBoss();
		if (boss == null) return;
		session.Call("OnResWorldBossData", (uint)boss.ID, boss.Name, (uint)boss.Level, HpLeft(boss), 0u);
	}

	// The fight asked from the formation: the boss at its HP left (the client loads the boss's space).
	[Answer("ReqPkWorldBoss")]
	static void PkWorldBoss(GameSession session, Request request)
	{
		MonsterBasic boss = WorldBoss();
		if (boss == null) return;
		session.Call("OnResPkWorldBoss", (uint)request.Args[0], HpLeft(boss));
	}

	// The fight's result: the damage the client sent is the player's exploit, and the record's boss-damage best. The
	// boss is every role's: the fight is kept in the run folder beside the roles (server/world-boss.txt: the player, its
	// role's name and the damage, a line a fight), for the boss's damage notices and ranks.
	[Answer("ReqPkWorldBossResult")]
	static void PkWorldBossResult(GameSession session, Request request)
	{
		int damage = (int)request.Args[1];
		if (damage > session.Record.Property.TodayBossDamageMax.Value) session.Set("TodayBossDamageMax " + damage);
		KeepFight(session, damage);
		session.Call("OnResPkWorldBossResult", (uint)request.Args[0], damage, (uint)Math.Max(damage, 0), (uint)session.Record.Property.BattleValue.Value);
	}

	/// <summary>Keeps a fight of the boss: the player, its role's name, the damage, its level, followed servant and power.</summary>
	static void KeepFight(GameSession session, int damage)
	{
		PlayerReceiveProperty p = session.Record.Property;
		File.AppendAllText(WorldBossFights, session.PlayerId + "\t" + p.RoleName.Value + "\t" + damage + "\t" + p.Level.Value + "\t"
			+ p.FollowServantId.Value + "\t" + p.FightPower.Value + "\n");
	}

	// The sweep (the boss window's Sweep, after a fight today): the player's best fight today (TodayBossDamageMax) is
	// dealt again, kept as a fight and answered as a fought result, which the client shows in the lobby's result window.
	[Answer("ReqWorldBossSweep")]
	static void WorldBossSweep(GameSession session, Request request)
	{
		int damage = session.Record.Property.TodayBossDamageMax.Value;
		KeepFight(session, damage);
		session.Call("OnResPkWorldBossResult", (uint)request.Args[0], damage, (uint)Math.Max(damage, 0), (uint)session.Record.Property.BattleValue.Value);
	}

	static string WorldBossFights { get { return Path.Combine(Accounts.Folder, "world-boss.txt"); } }

	/// <summary>The kept world boss fights, oldest first: { player ID, role name, damage, level, servant, power }.</summary>
	static List<string[]> Fights()
	{
		List<string[]> fights = new List<string[]>();
		if (File.Exists(WorldBossFights))
			foreach (string line in File.ReadAllLines(WorldBossFights)) fights.Add(line.Split('\t'));
		return fights;
	}

	// The boss window asks for the damage dealt since the notice index it holds: the fights kept after it (their
	// roles and damage), with the new index and the boss's HP left; nothing when none is new.
	[Answer("ReqWorldBossPlayerHarm")]
	static void WorldBossHarm(GameSession session, Request request)
	{
		List<string[]> fights = Fights();
		MonsterBasic boss = WorldBoss();
		List<string> names = new List<string>();
		List<ulong> damages = new List<ulong>();
		for (int i = (int)(uint)request.Args[0]; i < fights.Count; ++i)
		{
			names.Add(fights[i][1]);
			damages.Add((ulong)Math.Max(int.Parse(fights[i][2]), 0));
		}
		if (names.Count > 0 && boss != null) session.Call("NotifyWorldBossHarmMessage", (uint)fights.Count, HpLeft(boss), names, damages);
	}

	/// <summary>The two ranks of the kept fights: exploit (a player's damage of all its fights) and single-fight damage (its
	/// best fight), highest first.</summary>
	static void Ranks(out List<WBossExploitRankProperty> exploits, out List<WBossOnceMaxHarmRankProperty> bests)
	{
		exploits = new List<WBossExploitRankProperty>();
		bests = new List<WBossOnceMaxHarmRankProperty>();
		foreach (string[] fight in Fights())
		{
			ulong id = ulong.Parse(fight[0]);
			int damage = int.Parse(fight[2]), at = exploits.FindIndex(r => r.PlayerID == id);
			if (at < 0)
			{
				uint level = uint.Parse(fight[3]), servant = uint.Parse(fight[4]);
				int power = int.Parse(fight[5]);
				exploits.Add(new WBossExploitRankProperty { PlayerID = id, PlayerName = fight[1], PlayerLevel = level, ServantID = servant, TotalFightPower = power });
				bests.Add(new WBossOnceMaxHarmRankProperty { PlayerID = id, PlayerName = fight[1], PlayerLevel = level, ServantID = servant, TotalFightPower = power });
				at = exploits.Count - 1;
			}
			exploits[at].Exploit += damage;
			bests[at].OnceMaxHarm = Math.Max(bests[at].OnceMaxHarm, damage);
		}
		exploits.Sort((a, b) => b.Exploit.CompareTo(a.Exploit));
		bests.Sort((a, b) => b.OnceMaxHarm.CompareTo(a.OnceMaxHarm));
	}

	// The boss window's two ranks from the kept fights, each with the player's own place (0: not ranked) and value.
	[Answer("ReqWorldBossRankInfo")]
	static void WorldBossRanks(GameSession session, Request request)
	{
		List<WBossExploitRankProperty> exploits;
		List<WBossOnceMaxHarmRankProperty> bests;
		Ranks(out exploits, out bests);
		int mine = exploits.FindIndex(r => r.PlayerID == session.PlayerId);
		session.Call("NotifyWBossExploitRankMessage", (uint)(mine + 1), mine < 0 ? 0ul : (ulong)exploits[mine].Exploit, exploits);
		mine = bests.FindIndex(r => r.PlayerID == session.PlayerId);
		session.Call("NotifyWBossOnceMaxHarmRankMessage", (uint)(mine + 1), mine < 0 ? 0ul : (ulong)bests[mine].OnceMaxHarm, bests);
	}

	// The rank window's two world boss lists (its merit and damage tabs): the player's own row first (its place, 0 when
	// not ranked), then the ranking of the kept fights.
	[Answer("PlayerRequestRankTopList")]
	static void WorldBossRankList(GameSession session, Request request)
	{
		UIRankWnd.GameRankTypeEnum kind = (UIRankWnd.GameRankTypeEnum)(byte)request.Args[0];
		if (kind != UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT && kind != UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_ONCE_HARM) return;
		PlayerReceiveProperty p = session.Record.Property;
		List<WBossExploitRankProperty> exploits;
		List<WBossOnceMaxHarmRankProperty> bests;
		Ranks(out exploits, out bests);
		if (kind == UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT)
		{
			int mine = exploits.FindIndex(r => r.PlayerID == session.PlayerId);
			exploits.Insert(0, mine >= 0 ? exploits[mine] : new WBossExploitRankProperty { PlayerID = session.PlayerId, PlayerName = p.RoleName.Value,
				PlayerLevel = (uint)p.Level.Value, ServantID = p.FollowServantId.Value, TotalFightPower = (int)p.FightPower.Value });
			session.Call("OnResWBossExploitRankList", mine + 1, exploits);
		}
		else
		{
			int mine = bests.FindIndex(r => r.PlayerID == session.PlayerId);
			bests.Insert(0, mine >= 0 ? bests[mine] : new WBossOnceMaxHarmRankProperty { PlayerID = session.PlayerId, PlayerName = p.RoleName.Value,
				PlayerLevel = (uint)p.Level.Value, ServantID = p.FollowServantId.Value, TotalFightPower = (int)p.FightPower.Value });
			session.Call("OnResWBossOnceMaxHarmRankList", mine + 1, bests);
		}
	}

	// ---- the activity spaces (ActivitySpace rows, WND_ACTIVITY): entered with the activity, its hero and helper
	// (EnterActivitySpace), the space's NPCs are its birth triggers; the result pays the space's reward rows.
	static List<SpaceNPCProperty> Npcs(uint spaceId)
	{
		List<SpaceNPCProperty> list = new List<SpaceNPCProperty>();
		foreach (TriggerObjectStruct trigger in ViSealedDB<TriggerObjectStruct>.Datas)
			if (trigger.Type == 1 && trigger.ID / 10000 == spaceId)
				list.Add(new SpaceNPCProperty { ID = (uint)trigger.ID, TemplateID = (uint)trigger.MonsterID, Pos = trigger.Pos });
		return list;
	}

	[Answer("EnterActivitySpace")]
	static void EnterActivitySpace(GameSession session, Request request)
	{
		uint activity = (uint)request.Args[0];
		ActivitySpace row = ViSealedDB<ActivitySpace>.GetData((int)activity);
		if (row == null) return;
		int entered = 0;
		ReceiveDataActivityProperty record;
		if (session.Record.Property.ActivityPropertyList.TryGetValue(new ViStreamUInt32(activity), out record)) entered = record.TodayEnterCount.Value;
		uint spaceId = (uint)row.SpaceID.Value;
		session.Call(PlayerClientMethod.METHOD_21_OnEnterActivitySpace, spaceId, Npcs(spaceId), new List<ServantInPlayerProperty>());
		session.Set("ActivityPropertyList[" + activity + "] TodayEnterCount=" + (entered + 1));
	}

	// A bought try (the activity window's "+"): the price of today's buy count (ConstValue) leaves, and the activity's
	// row, under its type as the window reads it, counts one buy more (one try more).
	[Answer("PlayerRequestBuyActivityEnterCount")]
	static void BuyActivityEnterCount(GameSession session, Request request)
	{
		ActivitySpace row = ViSealedDB<ActivitySpace>.GetData((int)(uint)request.Args[0]);
		if (row == null) return;
		int bought = 0;
		ReceiveDataActivityProperty record;
		if (session.Record.Property.ActivityPropertyList.TryGetValue(new ViStreamUInt32((uint)row.ActivityType.Value), out record)) bought = record.TodayBuyCount.Value;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -ConstValue.BuyActivityCountCostList.Value[bought]);
		session.Set("ActivityPropertyList[" + row.ActivityType.Value + "] TodayBuyCount=" + (bought + 1));
	}

	// The activity window's sweep: one try of the activity's row (under its type, as the window reads it) and its
	// stamina (TiliNeed) are spent, and the reward the window lists (the boss trial's ActivityReward, another's
	// SweepReward) is given and sent back as the sweep's result.
	[Answer("PlayerRequestSweepActivitySpace")]
	static void SweepActivitySpace(GameSession session, Request request)
	{
		ActivitySpace row = ViSealedDB<ActivitySpace>.GetData((int)(uint)request.Args[0]);
		if (row == null) return;
		int entered = 0;
		ReceiveDataActivityProperty record;
		if (session.Record.Property.ActivityPropertyList.TryGetValue(new ViStreamUInt32((uint)row.ActivityType.Value), out record)) entered = record.TodayEnterCount.Value;
		session.Set("ActivityPropertyList[" + row.ActivityType.Value + "] TodayEnterCount=" + (entered + 1));
		session.Set("Tili " + (session.Record.Property.Tili.Value - row.TiliNeed));
		RewardStruct reward = row.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS ? row.ActivityReward.Data : row.SweepReward.Data;
		List<RewardItems> items = GameSession.RewardItemsOf(reward);
		session.Give(items);
		ActivityBattleResult ret = new ActivityBattleResult { FightResult = 1 };
		foreach (RewardItems item in items) ret.BattleDropItemList.Add(GameSession.Drop(item.ItemType, item.ItemID, (int)item.ItemCount));
		session.Call(PlayerClientMethod.METHOD_52_OnActivityBattleResult, ret, (byte)1);
	}

	// The activity's result: a win counts the space's NPCs as beaten and pays the space's gold and drops (SpaceStruct), a
	// loss nothing.
	[Answer("OnNotifyBattleSpaceResult")]
	static void ActivityResult(GameSession session, Request request)
	{
		BattleSpaceResult result = (BattleSpaceResult)request.Args[0];
		if (Kind(result.SpaceID) != (int)SpaceType.ACTIVITY_SPACE) return;
		SpaceStruct space = ViSealedDB<SpaceStruct>.GetData((int)result.SpaceID);
		ActivityBattleResult ret = new ActivityBattleResult { FightResult = result.IsFightWin };
		if (result.IsFightWin == 1)
		{
			foreach (SpaceStruct.SpaceDropNode drop in space.SpaceDropNodeList)
				if (drop != null && drop.ItemID != 0)
					ret.BattleDropItemList.Add(GameSession.Drop(drop.ItemType.Value, (uint)drop.ItemID, drop.ItemCount));
			ret.ComplateCount = Npcs(result.SpaceID).Count;
			session.Set("JinBi " + (long.Parse(session.Record.Get("JinBi")) + space.RewardJinbi));
		}
		session.Call(PlayerClientMethod.METHOD_52_OnActivityBattleResult, ret, (byte)0);
	}
}
