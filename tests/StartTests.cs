using System;
using System.IO;
using UnityEngine;
using Xunit;

// The start: the first scene's GameStart sets the chief dispatcher going (start-up checks against the server
// stand-in, the login window); a guest login reaches the game server stand-in, the role is named, and the player
// enters the main city with the main window showing the role's name and the level of the stand-in's player file.
public class StartTests
{
	const string CreateBtn = "P_CreateRoleName/Anchors/Board/Buttons/CreateBtn";
	const string NameInput = "P_CreateRoleName/Anchors/Board/Text/Input";
	const string RoleName = "P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";

	/// <summary>Starts the game on a fresh run folder (no accounts, no PlayerPrefs) and plays the steps.</summary>
	static string Start(params string[] steps)
	{
		string run = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_RUN", run);
		GameData.Use();
		UnityPlayer.StartScene();
		return Play(steps);
	}

	static string Play(params string[] steps)
	{
		string printed = "";
		foreach (string step in steps) printed += UnityPlayer.Perform(step);
		return printed;
	}

	[Fact]
	public void GuestLoginNamesTheRoleAndEntersTheMainCity()
	{
		Start("wait 60");
		Assert.Equal(cGameChiefDispatcher.MainState.LOGINSTATE, cGameChiefDispatcher.Instance.State);
		Assert.Contains("StartGameButton", UnityPlayer.Show());
		Play("tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
			"waitfor " + CreateBtn, "wait 10", "type " + NameInput + " Hero01", "tap " + CreateBtn, "waitfor " + RoleName);
		string screen = UnityPlayer.Show();
		Assert.Contains("RoleNameLabel \"Hero01\"", screen);
		Assert.Contains("RoleLevelLabel \"Lv.12\"", screen);
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}
}
