// Answers of the start path (login -> main city): the requests the main window's code reads an answer of
// before it can show. The stand-in runs no timed activities: the activity data it answers with is empty.
using System.Collections.Generic;

static class StartAnswers
{
	// UIMainTopRightBtnComponent.init reads the cornucopia data that OnLoginResult asked for.
	[Answer("PlayerRequestCornucopiaData")]
	static void CornucopiaData(GameSession session, Request request)
	{
		session.Call("OnResponePlayerCornucopiaData", new List<CornucopiaDataProperty> { new CornucopiaDataProperty() });
	}
}
