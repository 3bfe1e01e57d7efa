using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The start: the first scene's GameStart sets the chief dispatcher going (start-up checks against the server
// stand-in, the login window); a login reaches the game server stand-in, the role is named, and the player
// enters the main city with the main window showing the role's name and the level of the stand-in's player file.
// A later start on the same run folder is another run of the host (the game builds its singletons once a process).
public class StartTests
{
	const string Login = "P_LoginWnd/Anchors/AnchorCenter/";
	const string Bind = Login + "LoginWnd/BindGuestTip/";
	const string Register = Login + "RegisterWnd/WndTitle/";
	const string CreateBtn = "P_CreateRoleName/Anchors/Board/Buttons/CreateBtn";
	const string NameInput = "P_CreateRoleName/Anchors/Board/Text/Input";
	const string Notice = "P_TouchNoticeWnd/Anchors/Desc/Content";
	const string RoleName = "P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";
	static readonly string[] Enter = { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap " + Login + "LoginWnd/StartGameButton" };
	static readonly string[] NameRole = { "waitfor " + CreateBtn, "wait 10", "type " + NameInput + " Hero01", "tap " + CreateBtn, "waitfor " + RoleName };

	static string NewRun() { return Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")); }

	static string Play(params string[] steps)
	{
		string printed = "";
		foreach (string step in steps) printed += UnityPlayer.Perform(step);
		return printed;
	}

	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	/// <summary>Runs the host on the run folder with the start steps and these, and returns what it printed.</summary>
	static string Run(string run, params string[] steps)
	{
		Directory.CreateDirectory(run);
		string script = Path.Combine(run, "script.txt");
		File.WriteAllLines(script, Enter.Also(steps));
		Environment.SetEnvironmentVariable("GAME_RUN", run);
		// The host serves its own servers, once a frame, so a run repeats: this process's give way to it.
		GameServer.Stop();
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "UnityPlayer.dll"));
		start.ArgumentList.Add(script);
		using (Process host = Process.Start(start))
		{
			var output = host.StandardOutput.ReadToEndAsync();
			host.WaitForExit();
			Environment.SetEnvironmentVariable("GAME_RUN", null);
			Assert.True(host.ExitCode == 0, output.Result);
			return output.Result;
		}
	}

	[Fact]
	public void GuestLoginNamesTheRoleAndEntersTheMainCity()
	{
		Environment.SetEnvironmentVariable("GAME_RUN", NewRun());
		GameData.Restart();
		UnityPlayer.StartScene();
		Play("wait 60");
		Assert.Equal(cGameChiefDispatcher.MainState.LOGINSTATE, cGameChiefDispatcher.Instance.State);
		Play(Enter[1], Enter[2], "waitfor " + CreateBtn);
		// The login server refuses a wrong password for the guest's account with its ErrorCode, whose text shows.
		LoginWndComponent.ContinueLogin(AllWndInstance.Instance.LoginWndInstance.loginComp, new Dictionary<string, string>
			{ { "username", LoginWnd.GetGuestAccount() }, { "pass", "wrong" }, { "yk", "0" } });
		Play("waitfor " + Notice);
		Assert.Contains("Wrong password.", Text(Notice));
		Play("tap P_TouchNoticeWnd/Anchors/BG", "wait 10");
		// An empty name, and one longer than the name rule allows, get the client's notices and no role.
		Play("type " + NameInput + " ", "tap " + CreateBtn, "waitfor " + Notice);
		Assert.Contains("Please enter a name.", Text(Notice));
		Play("tap P_TouchNoticeWnd/Anchors/BG", "type " + NameInput + " Abcdefghijkl", "tap " + CreateBtn, "waitfor " + Notice);
		Assert.Contains("A name holds up to 10", Text(Notice));
		Assert.NotNull(GameObject.Find(CreateBtn));
		Play("type " + NameInput + " Hero01", "tap " + CreateBtn, "waitfor " + RoleName);
		string screen = UnityPlayer.Show();
		Assert.Contains("RoleNameLabel \"Hero01\"", screen);
		Assert.Contains("RoleLevelLabel \"Lv.12\"", screen);
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// The start arms no timer that fails later: a game left in the main city for 9 minutes (16200 frames) logs no exception.
	[Fact]
	public void TheMainCityRunsOnWithoutAnException()
	{
		Environment.SetEnvironmentVariable("GAME_RUN", NewRun());
		GameData.Restart();
		UnityPlayer.StartScene();
		Play(Enter.Also(NameRole));
		var errors = new StringWriter(); TextWriter console = Console.Error; Console.SetError(errors);
		Play("wait 16200");
		Console.SetError(console);
		Assert.DoesNotContain("Exception", errors.ToString());
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	[Fact]
	public void SecondRunLogsTheStoredGuestInOrBindsItToAnAccount()
	{
		string run = NewRun();
		Run(run, NameRole);
		// The stored guest gets the bind tip; binding later logs the same account in, role and all.
		Assert.Contains("RoleNameLabel \"Hero01\"", Run(run, "waitfor " + Bind + "btn_Delay", "tap " + Bind + "btn_Delay", "waitfor " + RoleName, "show"));
		// Binding registers an account bound to the guest's: it logs in to the guest's role, and so does a later start,
		// with the account's name.
		string[] register = { "waitfor " + Bind + "btn_BindAccount", "tap " + Bind + "btn_BindAccount", "type " + Register + "UserName/Input player01",
			"type " + Register + "Password/Input secret99", "type " + Register + "PasswordConfirm/Input secret99", "tap " + Register + "ButtonRegister", "show" };
		string printed = Run(run, register.Also("waitfor " + RoleName, "show"));
		Assert.Contains("Account registered.", printed);
		Assert.Contains("RoleNameLabel \"Hero01\"", printed);
		printed = Run(run, "waitfor " + RoleName, "show");
		Assert.Contains("GameServer: login player01", printed);
		Assert.Contains("RoleNameLabel \"Hero01\"", printed);
	}

	// A start left at the role-name window keeps the login as the login window saves it (not in plain text): the next
	// start finds the stored guest, whose bind tip registers an account; left at the role-name window again, the
	// start after fills that account in and logs it in.
	[Fact]
	public void LoginLeftAtTheRoleNameIsKeptForTheNextStart()
	{
		string run = NewRun();
		Run(run, "waitfor " + CreateBtn);
		string[] register = { "waitfor " + Bind + "btn_BindAccount", "tap " + Bind + "btn_BindAccount", "type " + Register + "UserName/Input player01",
			"type " + Register + "Password/Input secret99", "type " + Register + "PasswordConfirm/Input secret99", "tap " + Register + "ButtonRegister", "waitfor " + CreateBtn };
		Assert.Contains("GameServer: registered player01", Run(run, register));
		string saved = Array.Find(File.ReadAllLines(Path.Combine(run, "playerprefs.txt")), line => line.StartsWith("PassWord\t"));
		Assert.DoesNotContain(LoginWnd.GetMD5("secret99"), saved);
		Assert.NotEqual("PassWord\ts\t1", saved);
		Assert.Contains("GameServer: login player01", Run(run, "waitfor " + CreateBtn));
	}
}

static class StepLists
{
	public static string[] Also(this IEnumerable<string> steps, params string[] more)
	{
		List<string> all = new List<string>(steps);
		all.AddRange(more);
		return all.ToArray();
	}
}
