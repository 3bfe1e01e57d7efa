// Answers of the battle group: entering a battle space and settling its result, as the client's battle code waits
// for them. The space's NPCs and the level's rewards are read from the game's data tables (the rows the server
// shares with the client): a space's NPCs are its birth triggers (TriggerObjectStruct rows of the space, type 1),
// its rewards the SpaceStruct row's money, servant exp, zhenqi and fixed drops.
using System.Collections.Generic;

static class BattleAnswers
{
	const int BirthTrigger = 1;

	/// <summary>The space's NPCs: one for each birth trigger of the space (trigger ids are space * 10000 + group * 100 + n).</summary>
	static List<SpaceNPCProperty> Npcs(uint spaceId)
	{
		List<SpaceNPCProperty> list = new List<SpaceNPCProperty>();
		foreach (TriggerObjectStruct trigger in ViSealedDB<TriggerObjectStruct>.Datas)
			if (trigger.Type == BirthTrigger && trigger.ID / 10000 == spaceId)
				list.Add(new SpaceNPCProperty { ID = (uint)trigger.ID, TemplateID = (uint)trigger.MonsterID, Pos = trigger.Pos });
		return list;
	}

	// The result window's Next and Again (SpaceFightAgain) enter their level as GotoSpace does.
	[Answer("GotoSpace")]
	[Answer("SpaceFightAgain")]
	static void GotoSpace(GameSession session, Request request)
	{
		uint spaceId = (uint)request.Args[0];
		session.Call(PlayerClientMethod.METHOD_20_OnEnterBattleSpace, spaceId, Npcs(spaceId));
	}

	/// <summary>The result the client sent, settled with the level's reward rows: a win pays them and keeps the
	/// space's best stars in its record; a loss pays nothing.</summary>
	[Answer("OnNotifyBattleSpaceResult")]
	static void OnNotifyBattleSpaceResult(GameSession session, Request request)
	{
		if (BattleTowerAnswers.Settle(session, request)) return;
		BattleSpaceResult result = (BattleSpaceResult)request.Args[0];
		if (BattleKindsAnswers.SettledHere(result.SpaceID)) return;
		ClearSpaceResultProperty clear = new ClearSpaceResultProperty();
		clear.SpaceID = result.SpaceID;
		clear.Flag = result.IsFightWin;
		clear.CompleteConditonList = result.CompleteConditonList;
		SpaceStruct space = ViSealedDB<SpaceStruct>.GetData((int)result.SpaceID);
		if (result.IsFightWin == 1 && space != null)
		{
			clear.Star = result.StarValue;
			clear.RewaredMoney = space.RewardJinbi;
			clear.ServantExp = space.RewardServantExp;
			clear.RewaredZhenqi = space.RewardZhenqi;
			for (int i = 0; i < space.SpaceDropNodeList.Length; ++i)
			{
				SpaceStruct.SpaceDropNode drop = space.SpaceDropNodeList[i];
				if (drop == null || drop.ItemID == 0) continue;
				clear.BattleDropPropertyList.Add(GameSession.Drop(drop.ItemType.Value, (uint)drop.ItemID, drop.ItemCount));
			}
			session.Set("JinBi " + (long.Parse(session.Record.Get("JinBi")) + space.RewardJinbi));
			session.Set("ZhenQi " + (long.Parse(session.Record.Get("ZhenQi")) + space.RewardZhenqi));
			ReceiveDataSpaceProperty record;
			if (!session.Record.Property.SpaceRecordList.TryGetValue(new ViStreamUInt32(result.SpaceID), out record) || record.Star.Value < result.StarValue)
				session.Set("SpaceRecordList[" + result.SpaceID + "] Star=" + result.StarValue);
		}
		session.Call("OnClearSpace", clear);
	}
}
