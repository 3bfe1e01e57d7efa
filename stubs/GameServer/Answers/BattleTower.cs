// Answers of the battle group for the tower: entering the tower's battle space and settling a floor's result, as the
// client's tower code waits for them. The tower's NPCs are the client's own (it rebuilds them from the tower's trigger
// rows); a floor's result is answered with the tower result the client reads (OnResponePlayerFightResult): a won
// floor moves the record to the next floor and keeps its stars; while the tower's next floor has a wave (trigger rows of
// its group, space * 10000 + floor * 10) the run goes on (a per-floor win, after the floor's chest: its first reward's
// items), else the run ends (3); a lost floor is 0.
using System.Collections.Generic;

static class BattleTowerAnswers
{
	const uint TowerSpace = 186;   // ConstValue.TowerSpaceId
	const int RunResult = 3;       // the tower result the client shows in the result window (E_BATTLERESULT.BATTLERESULT_WIN)
	const int FloorResult = 1;     // a won floor the run goes on from (any result but 0 and 3, OnResponePlayerFightResult)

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
		if (!s_climbing.Contains(session)) return false;
		BattleSpaceResult result = (BattleSpaceResult)request.Args[0];
		CraftBattleResult craft = new CraftBattleResult();
		if (result.IsFightWin > 0)   // the count of servants alive
		{
			int floor = int.Parse(session.Record.Get("CraftBattlePropertyList[1].EnemyIndex"));
			craft.FightResult = HasWave(floor + 1) ? FloorResult : RunResult;
			if (craft.FightResult == FloorResult) session.Call("OnPlayerReceiveCraftItems", Chest(floor));
			craft.DefaultRewardStar = result.StarValue;
			session.Set("CraftSpacePropertyList[" + floor + "] MaxStar=" + result.StarValue);
			session.Set("CraftBattlePropertyList[1] EnemyIndex=" + (floor + 1));
		}
		if (craft.FightResult != FloorResult) s_climbing.Remove(session);
		session.Call("OnResponePlayerFightResult", craft);
		return true;
	}

	static bool HasWave(int floor)
	{
		foreach (TriggerObjectStruct trigger in ViSealedDB<TriggerObjectStruct>.Datas)
			if (trigger.ID / 100 == TowerSpace * 10000 + floor * 10) return true;
		return false;
	}

	/// <summary>A floor's chest: the items of its tower row's first reward (none without one).</summary>
	public static List<RewardItems> Chest(int floor)
	{
		List<RewardItems> items = new List<RewardItems>();
		CraftSpace row = ViSealedDB<CraftSpace>.GetData(floor);
		RewardStruct reward = row == null ? null : ViSealedDB<RewardStruct>.GetData(row.FirstReward.Value);
		for (int n = 0; reward != null && n < reward.RewardNodeList.Length; ++n)
			if (reward.RewardNodeList[n] != null && reward.RewardNodeList[n].ItemID != 0)
				items.Add(new RewardItems { ItemID = (uint)reward.RewardNodeList[n].ItemID, ItemCount = (uint)reward.RewardNodeList[n].ItemCount,
					ItemType = (int)reward.RewardNodeList[n].ItemType.Value });
		return items;
	}
}
