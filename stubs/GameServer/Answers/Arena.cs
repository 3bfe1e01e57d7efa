// Answers of the arena, round-fight and tower side windows (rank rewards, bought fights, round-fight rewards, the
// tower's sweep and reset): each claim or buy is written into the player's record as the request names it, which is
// the update these windows' code waits on. No prices or limits are kept here: the client checks them.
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

	// The tower's reset (bought on the tower window): the record's tower run goes back to its first floor, and one more
	// reset is counted in today's buys.
	[Answer("PlayerRequestResetCraftFight")]
	static void ResetTower(GameSession session, Request request)
	{
		session.Set("CraftBattlePropertyList[1] EnemyIndex=1");
		session.Set("CraftBuyCount " + (session.Record.Property.CraftBuyCount.Value + 1));
	}
}
