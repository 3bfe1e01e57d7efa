// Answers of the lobby group (tower, arena and ranks, activities, JiangHu lobby, world boss, union): the replies
// that these windows' code waits on, built from the request and the player's record. A list of other players
// holds only what the record names: the player itself (this stand-in serves one player and keeps no ladder).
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
				CraftRankProperty craft = new CraftRankProperty {
					MaxCraftStage = stage, PlayerID = session.PlayerId, PlayerLevel = (uint)p.Level.Value, PlayerName = p.RoleName.Value,
					ServantID = p.FollowServantId.Value };
				session.Call("OnResponePlayerCraftRankList", 1, new List<CraftRankProperty> { craft, craft });
				break;
		}
	}

	// The union window opens on the reply about the player's union: the record names none, so an empty union.
	[Answer("PlayerRequestFactionOfPlayerID")]
	static void FactionOfPlayer(GameSession session, Request request)
	{
		session.Call("OnResponePlayerFactionOfPlayerID", new FactionProperty());
	}

	// The union list of a player without a union: no union exists on this server.
	[Answer("PlayerRequestFactionList")]
	static void FactionList(GameSession session, Request request)
	{
		session.Call("OnResponePlayerFactionList", new List<FactionRankProperty>(), new List<FactionApplyProperty>());
	}

	[Answer("PlayerRequestFactionInviteList")]
	static void FactionInvites(GameSession session, Request request)
	{
		session.Call("OnResponePlayerFactionInviteList", new List<PlayerFactionInvite>());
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
}
