// Answers of the draw group (draw cards, red packets, the seven-day selection buy, sharing, the planet): the messages
// that these windows' code waits for, built from the request, the player file and the game's data rows.
// What a draw or a claim would change in the record is the server's rule, which is not kept here.
using System;
using System.Collections.Generic;

static class DrawAnswers
{
	// A draw of lottery L, COUNT cards (Player.OnPlayerBuyItems opens the draw reward window with the pools it names):
	// the drop-pool rows of the lottery's group (BaseGroupID for one card, MultiGroupID for ten), in row order, at most
	// COUNT of them; no row of the group, no card (the client shows its notice).
	[Answer("PlayerRequestBuyItems")]
	static void BuyItems(GameSession session, Request request)
	{
		LotteryStruct lottery = ViSealedDB<LotteryStruct>.GetData((int)(uint)request.Args[0]);
		uint count = (uint)request.Args[1];
		int group = lottery == null ? 0 : count > 1 ? lottery.MultiGroupID : lottery.BaseGroupID;
		List<int> pools = new List<int>();
		foreach (DropPool pool in ViSealedDB<DropPool>.Datas)
			if (group != 0 && pool.DropGroupID == group && pools.Count < count) pools.Add(pool.ID);
		session.Call("OnPlayerBuyItems", pools);
	}
}
