using UnityEngine;
using Xunit;

// The start: the first scene's GameStart sets the chief dispatcher going, which runs the start-up
// checks against the server stand-in and reaches the login state with the login window on screen.
public class StartTests
{
	[Fact]
	public void GameStartRunsTheDispatcherUpToTheLoginWindow()
	{
		GameData.Use();
		UnityPlayer.StartScene();
		EngineLoop.Run(60);
		Assert.Equal(cGameChiefDispatcher.MainState.LOGINSTATE, cGameChiefDispatcher.Instance.State);
		string screen = UnityPlayer.Show();
		Assert.Contains("P_LoginWnd", screen);
		Assert.Contains("StartGameButton", screen);
	}
}
