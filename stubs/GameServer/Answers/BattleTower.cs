// Answers of the battle group for the tower: entering the tower's battle space and settling a floor's result, as the
// client's tower code waits for them. The tower's NPCs are the client's own (it rebuilds them from the tower's trigger
// rows); a floor's result is answered with the tower result the client reads (OnResponePlayerFightResult): a won
// floor is the run's result (3) with its stars and the record's next floor, a lost one is 0.
using System.Collections.Generic;

static class BattleTowerAnswers
{
	const uint TowerSpace = 186;   // ConstValue.TowerSpaceId
	const int RunResult = 3;       // the tower result the client shows in the result window (E_BATTLERESULT.BATTLERESULT_WIN)

	static readonly HashSet<GameSession> s_climbing = new HashSet<GameSession>();

	[Answer("PlayerRequestEnterCraftFight")]
	static void PlayerRequestEnterCraftFight(GameSession session, Request request)
	{
		s_climbing.Add(session);
		session.Call(PlayerClientMethod.METHOD_20_OnEnterBattleSpace, TowerSpace, new List<SpaceNPCProperty>());
	}

	/// <summary>Going to another space (the main city, a level) leaves the tower fight.</summary>
	[Answer("GotoSpace")]
	static void GotoSpace(GameSession session, Request request)
	{
		s_climbing.Remove(session);
	}

	/// <summary>The battle result of a session in a tower fight is the floor's (OnNotifyBattleSpaceResult answers it
	/// here then): a win keeps the floor's stars and moves the record to the next floor.</summary>
	public static bool Settle(GameSession session, Request request)
	{
		if (!s_climbing.Remove(session)) return false;
		BattleSpaceResult result = (BattleSpaceResult)request.Args[0];
		CraftBattleResult craft = new CraftBattleResult();
		if (result.IsFightWin == 1)
		{
			int floor = int.Parse(session.Record.Get("CraftBattlePropertyList[1].EnemyIndex"));
			craft.FightResult = RunResult;
			craft.DefaultRewardStar = result.StarValue;
			session.Set("CraftSpacePropertyList[" + floor + "] MaxStar=" + result.StarValue);
			session.Set("CraftBattlePropertyList[1] EnemyIndex=" + (floor + 1));
		}
		session.Call("OnResponePlayerFightResult", craft);
		return true;
	}
}
