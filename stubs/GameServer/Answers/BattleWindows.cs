// Answers of the battle windows group: the windows around a level battle that wait on the server. A level's sweep
// is answered from the request and the player's record: a level the record holds as cleared (stars in its space
// record) pays each sweep the space row's money, servant exp, zhenqi and fixed drops (the rows the client shares)
// and costs the row's stamina; its team exp raises the team level by the level rows; a level not cleared is printed like an unanswered request. A chapter's star box is
// marked claimed in the record's chapter reward mask (the chapter window waits for it) and its RewardStruct row is
// given (GameSession.Give).
using System.Collections.Generic;

static class BattleWindowsAnswers
{
	/// <summary>ReqChapterReward(chapter, box, mode): mode 2 is the elite chapter's boxes, else the normal ones.</summary>
	[Answer("ReqChapterReward")]
	static void ReqChapterReward(GameSession session, Request request)
	{
		uint chapter = (uint)request.Args[0], box = (uint)request.Args[1];
		bool elite = (byte)request.Args[2] == 2;
		StorySpaceStruct row = ViSealedDB<StorySpaceStruct>.GetData((int)chapter);
		string mask = (elite ? "EliteRewardMask" : "NomalRewardMask");
		ReceiveDataChapterRewardProperty record;
		int claimed = session.Record.Property.ChapterRewardPropertyList.TryGetValue(new ViStreamUInt32(chapter), out record) ? (elite ? record.EliteRewardMask.Value : record.NomalRewardMask.Value) : 0;
		if (row == null || box > 2 || (claimed & (1 << (int)box)) != 0)
		{
			GameSession.Log(request + ": no such box, or claimed");
			return;
		}
		RewardStruct reward = ViSealedDB<RewardStruct>.GetData((elite ? row.EliteStarRewards : row.NormalStarRewards)[(int)box].RewardItem.Value);
		if (reward != null) session.Give(GameSession.RewardItemsOf(reward));
		session.Set("ChapterRewardPropertyList[" + chapter + "] " + mask + "=" + (claimed | (1 << (int)box)));
	}

	[Answer("SweepBattleSpace")]
	static void SweepBattleSpace(GameSession session, Request request)
	{
		uint spaceId = (uint)request.Args[0];
		ushort count = (ushort)request.Args[1];
		ReceiveDataSpaceProperty record;
		SpaceStruct space = ViSealedDB<SpaceStruct>.GetData((int)spaceId);
		if (space == null || !session.Record.Property.SpaceRecordList.TryGetValue(new ViStreamUInt32(spaceId), out record) || record.Star.Value == 0)
		{
			GameSession.Log(request + ": the level is not cleared in the record");
			return;
		}
		List<ClearSpaceResultProperty> rounds = new List<ClearSpaceResultProperty>();
		for (int n = 0; n < count; ++n)
		{
			ClearSpaceResultProperty round = new ClearSpaceResultProperty { SpaceID = spaceId, Flag = 1, Star = (int)record.Star.Value,
				RewaredMoney = space.RewardJinbi, PlayerExp = space.TiliCost * ConstValue.MultipleTeam.Value, ServantExp = space.RewardServantExp, RewaredZhenqi = space.RewardZhenqi };
			foreach (SpaceStruct.SpaceDropNode drop in space.SpaceDropNodeList)
				if (drop != null && drop.ItemID != 0)
					round.BattleDropPropertyList.Add(GameSession.Drop(drop.ItemType.Value, (uint)drop.ItemID, drop.ItemCount));
			rounds.Add(round);
		}
		// The team's exp: each sweep's PlayerExp (the stamina spent times the team multiple, as the client shows it); the
		// team level rises while the exp reaches its level row's TeamExp.
		int level = int.Parse(session.Record.Get("Level")), exp = int.Parse(session.Record.Get("Exp")) + rounds.Count * space.TiliCost * ConstValue.MultipleTeam.Value;
		for (LevelStruct row = ViSealedDB<LevelStruct>.GetData(level); row != null && row.TeamExp > 0 && exp >= row.TeamExp && ViSealedDB<LevelStruct>.GetData(level + 1) != null; row = ViSealedDB<LevelStruct>.GetData(level))
		{
			exp -= row.TeamExp;
			++level;
		}
		session.Set("Exp " + exp);
		if (level.ToString() != session.Record.Get("Level")) session.Set("Level " + level);
		session.Set("Tili " + (long.Parse(session.Record.Get("Tili")) - space.TiliCost * count));
		session.Set("JinBi " + (long.Parse(session.Record.Get("JinBi")) + space.RewardJinbi * count));
		session.Set("ZhenQi " + (long.Parse(session.Record.Get("ZhenQi")) + space.RewardZhenqi * count));
		session.Call("OnSpaceSweepResult", spaceId, new List<RewardItems>(), rounds);
	}
}
