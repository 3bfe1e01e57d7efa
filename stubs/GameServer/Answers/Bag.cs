// Stand-in answers of the bag, equipment, servant and formation group: what the client's bag, smithy and servant code
// waits for after a request, and the formation it saves (API at the top of GameSession.cs). Each answer prints its request on the host's log as the
// requests without an answer are, then answers from the request alone.
static class BagAnswers
{
	/// A fragment combine (the bag's and the smithy's combine button): the client redraws its open windows on the
	/// success call, which names the template asked for.
	[Answer("PlayerRequestComposeEquip")]
	static void ComposeEquip(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Call("OnResponeEquipComposeSuccess", (uint)request.Args[0]);
	}

	/// An equipment decompose (the smithy's decompose button): the smithy waits on its success call to redraw.
	[Answer("PlayerRequestEquipMelt")]
	static void EquipMelt(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Call("OnResponeEquipMeltSuccess");
	}

	/// A formation saved (the formation window's save and fight buttons): the places' servant template IDs are kept as
	/// the record's queue of that space-servant row, so the next opening of the window shows them.
	[Answer("ModSpaceServantList")]
	static void SaveFormation(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		uint queue = (uint)request.Args[0];
		var ids = (System.Collections.Generic.List<uint>)request.Args[1];
		string row = "SpaceServantPropertyList[" + queue + "] TemplateId=" + queue;
		for (int i = 0; i < ids.Count; i++) row += " Servants.Element" + i + "=" + ids[i];
		session.Set(row);
	}
}
