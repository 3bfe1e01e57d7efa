// Answers of the union's tech and casino windows: what their code waits for, from the request, the player's union
// (the run folder's faction file, LobbyAnswers.Faction) and the player's record. No costs, odds or levels are kept
// here: the client checks the costs, and the union's techs stay at the level the union file gives them.

static class UnionAnswers
{
	// A tech donation: the player's count of today's donations goes up by one in the record, and the donate result
	// names the tech of the request with its level and exp as the union holds them.
	[Answer("PlayerRequestFactionTechDonate")]
	static void TechDonate(GameSession session, Request request)
	{
		byte tech = (byte)request.Args[1];
		FactionTechProperty held = LobbyAnswers.Faction(session).TechPropertyList[tech];
		session.Set("FactionDonateCount " + (session.Record.Property.FactionDonateCount.Value + 1));
		session.Call("OnResponePlayerFactionDonateResult", tech, held.TechLevel, held.TechExp);
	}

	// A casino card opened: the record's card in the slot of the request turns face up (the update the casino waits on).
	[Answer("PlayerRequestOpenFactionCasinoCard")]
	static void OpenCasinoCard(GameSession session, Request request)
	{
		session.Set("FactionCasinoItemList[" + (byte)request.Args[0] + "] AlreadyOpened=1");
	}
}
