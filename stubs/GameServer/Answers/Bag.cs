// Stand-in answers of the bag, equipment and servant group: what the client's bag, smithy and servant code waits for
// after a request (API at the top of GameSession.cs). Each answer prints its request on the host's log as the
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
}
