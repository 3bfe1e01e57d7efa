using System.Collections.Generic;

// Answers of the union maze's buys and rewards: a challenge bought, a felled space's reward box and the result's cards,
// as the maze window's code waits for them, from the request and the player's record. A maze fight's cards are bought
// in turn from the card rows of its space's kind (UIUnionLevelChapterWnd.TestResult); the session remembers the next.

static class UnionMazeAnswers
{
	static readonly Dictionary<GameSession, int> s_nextCard = new Dictionary<GameSession, int>();

	// Challenge with none left: one more challenge in the record.
	[Answer("PlayerRequestBuyFactionFightCount")]
	static void BuyFightCount(GameSession session, Request request)
	{
		session.Set("FactionLeftCount " + (session.Record.Property.FactionLeftCount.Value + 1));
	}

	// A felled space's reward box: the space row's SpaceRewardID reward is given, the space marked received (1) in the
	// record, which shows the box opened, and the reward shown.
	[Answer("PlayerRequestReceiveFactionSpaceReward")]
	static void SpaceReward(GameSession session, Request request)
	{
		uint space = (uint)request.Args[0];
		List<RewardItems> items = GameSession.RewardItemsOf(ViSealedDB<FactionSpaceStruct>.Data(space).SpaceRewardID.Data);
		session.Give(items);
		session.Set("FactionSpaceRewardList[" + space + "] Value=1");
		session.Call("OnResponeGiftRewardItemList", items);
	}

	// A maze fight's result (its space and damage): its cards are FactionOpenCardStruct rows 1-3 for an easy space,
	// 4-6 for a hard one.
	[Answer("PlayerRequestFightFactionSpaceResult")]
	static void FightResult(GameSession session, Request request)
	{
		FactionSpaceStruct space = ViSealedDB<FactionSpaceStruct>.Data((uint)request.Args[0]);
		s_nextCard[session] = space.SpaceType.Value == (int)FactionSpaceType.FACTION_SPACE_TYPE_EASY ? 1 : 4;
	}

	// A card bought: the fight's next card row; the price of its turn (rows 1-3, the first free, as UISettleDrawCardList
	// reads them) leaves the ingots, and the first drop of its SpecialRewardStruct row's group is given and shown on it.
	[Answer("PlayerRequestOpenFactionWinCard")]
	static void OpenWinCard(GameSession session, Request request)
	{
		int card = s_nextCard[session]++;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -ViSealedDB<FactionOpenCardStruct>.Data((card - 1) % 3 + 1).CostMoney);
		int group = ViSealedDB<FactionOpenCardStruct>.Data(card).RandomRewardID.Data.NormalDropNodeList[0].DropGroupID;
		List<RewardItems> items = new List<RewardItems>();
		foreach (DropPool pool in ViSealedDB<DropPool>.Datas)
			if (pool.DropGroupID == group && items.Count == 0)
				items.Add(new RewardItems { ItemType = pool.ItemType.Value, ItemID = (uint)pool.ItemID, ItemCount = (uint)pool.ItemCount });
		session.Give(items);
		session.Call("OnResponeGiftRewardItemList", items);
	}
}
