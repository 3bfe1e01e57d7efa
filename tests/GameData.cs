using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// The game files the tests run on (GAME_DATA): the shipped res/ folder, with the few table rows the tests
/// need added to its tables. Tables load once a run, so every test shares this one folder.
static class GameData
{
	static string s_dir;

	static readonly (string table, string rows)[] s_rows =
	{
		("AttributeNameStruct", "{\"ID\":1,\"AttributeType\":5,\"Name\":\"Attack\",\"IsPercent\":0},{\"ID\":2,\"AttributeType\":120,\"Name\":\"Crit\",\"IsPercent\":1}"),
		("ColorStruct", "{\"ID\":3,\"Rank\":2,\"SubRank\":2}"),
		("UITextStruct", "{\"ID\":103280,\"Name\":\"Alley\"},{\"ID\":103290,\"Name\":\"Assault\"},{\"ID\":103300,\"Name\":\"Blaster\"},{\"ID\":103310,\"Name\":\"Gunner\"},{\"ID\":1613,\"Name\":\"Sync {0}\"}"),
		("MentalResonanceStruct", "{\"ID\":1,\"Note\":\"first\",\"MentalBookRankNodeList\":[{\"PropertyID\":1,\"PropertyValue\":5},{\"PropertyID\":2,\"PropertyValue\":10},{\"PropertyID\":1,\"PropertyValue\":15},{\"PropertyID\":2,\"PropertyValue\":20}]},"
			+ "{\"ID\":2,\"Note\":\"second\",\"MentalBookRankNodeList\":[{\"PropertyID\":2,\"PropertyValue\":50},{\"PropertyID\":1,\"PropertyValue\":60},{\"PropertyID\":2,\"PropertyValue\":70},{\"PropertyID\":1,\"PropertyValue\":80}]}"),
		("NPCTaskStruct", "{\"ID\":1,\"NPCTaskID\":5,\"NPC\":20},{\"ID\":2,\"NPCTaskID\":6,\"NPC\":20},{\"ID\":3,\"NPCTaskID\":7,\"NPC\":21}"),
		("MonsterBasic", "{\"ID\":20},{\"ID\":21}"),
		("CraftSpaceBuffer", "{\"ID\":4,\"Note\":\"Attack +{0}%\",\"BufferIconName\":\"buff_atk\"}"),
		("ItemStruct", "{\"ID\":6,\"Name\":\"Gold\",\"m_ItemIcon\":\"gold\"},{\"ID\":9,\"Name\":\"Gem\",\"m_ItemIcon\":\"gem\"}"),
		("EquipEffectStruct", "{\"ID\":1,\"Name\":\"Set2\",\"Note\":\"needs 2\",\"NeedSuitRank\":2,\"IconName\":\"set_icon\"}"),
	};

	// Files the tests add under Resources/.
	static readonly (string name, string text)[] s_files =
	{
		("lua_test.txt", "function main() end\nfunction InitMyGameObject(go) go.name = 'lua:' .. go.name end"),
		("Formation/Normal.prefab", "# The formation root FormationManager.Init places (no view ships it yet).\nNormal\n  Pos1st\n"),
	};

	public static void Use()
	{
		if (s_dir == null)
		{
			string res = Shipped();
			s_dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
			string data = Path.Combine(s_dir, "Data");
			Directory.CreateDirectory(data);
			foreach (var d in Directory.GetDirectories(res))
				if (Path.GetFileName(d) != "Data" && Path.GetFileName(d) != "Resources") Directory.CreateSymbolicLink(Path.Combine(s_dir, Path.GetFileName(d)), d);
			string resources = Path.Combine(s_dir, "Resources");
			Directory.CreateDirectory(resources);
			foreach (var e in Directory.GetFileSystemEntries(Path.Combine(res, "Resources")))
				File.CreateSymbolicLink(Path.Combine(resources, Path.GetFileName(e)), e);
			foreach (var (name, text) in s_files)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(resources, name)));
				File.WriteAllText(Path.Combine(resources, name), text);
			}
			foreach (var f in Directory.GetFiles(Path.Combine(res, "Data")))
				File.Copy(f, Path.Combine(data, Path.GetFileName(f)));
			foreach (var (table, rows) in s_rows)
			{
				string file = Path.Combine(data, table + ".txt");
				string shipped = File.Exists(file) ? File.ReadAllText(file).Trim() : "[]";
				shipped = shipped.Substring(0, shipped.Length - 1).TrimEnd();
				File.WriteAllText(file, shipped + (shipped.EndsWith("[") ? "" : ",") + rows + "]");
			}
			Environment.SetEnvironmentVariable("GAME_DATA", s_dir);
			string dir = s_dir;
			AppDomain.CurrentDomain.ProcessExit += (o, e) => { try { Directory.Delete(dir, true); } catch (IOException) { } };
		}
		UnityEngine.EngineLoop.Reset();
	}

	// The game keeps its state in statics (singletons, tables of loaded things): a start of the game in this process
	// begins from the statics as they were when the tests were loaded (with the contents of their lists, sets and
	// dictionaries), and leaves them so for the next.
	static readonly List<KeyValuePair<FieldInfo, object>> s_loaded = new List<KeyValuePair<FieldInfo, object>>();
	static readonly List<KeyValuePair<IEnumerable, object[]>> s_loadedContents = new List<KeyValuePair<IEnumerable, object[]>>();

	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void KeepLoadedStatics()
	{
		foreach (Assembly assembly in new[] { typeof(Player).Assembly, typeof(UICamera).Assembly })
			foreach (Type type in assembly.GetTypes())
				if (!type.ContainsGenericParameters)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.IsLiteral) continue;
						object value;
						try { value = field.GetValue(null); } catch (TargetInvocationException) { continue; }
						if (!field.IsInitOnly) s_loaded.Add(new KeyValuePair<FieldInfo, object>(field, value));
						if (value is IEnumerable e && !(value is string) && value.GetType().GetMethod("Clear", Type.EmptyTypes) != null)
							s_loadedContents.Add(new KeyValuePair<IEnumerable, object[]>(e, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(e))));
					}
	}

	/// Puts the game's statics back as they were when the tests were loaded, then Use.
	public static void Restart()
	{
		foreach (var f in s_loaded) f.Key.SetValue(null, f.Value);
		foreach (var c in s_loadedContents)
		{
			Type type = c.Key.GetType();
			type.GetMethod("Clear", Type.EmptyTypes).Invoke(c.Key, null);
			foreach (object item in c.Value)
			{
				if (c.Key is IDictionary d) d[item.GetType().GetProperty("Key").GetValue(item)] = item.GetType().GetProperty("Value").GetValue(item);
				else (type.GetMethod("Add") ?? type.GetMethod("Enqueue") ?? type.GetMethod("Push")).Invoke(c.Key, new[] { item });
			}
		}
		Use();
	}

	/// Starts the game on a fresh run folder, enters the main city as a new guest with a named role, and plays the
	/// steps; returns what the steps and the game server printed. The statics are put back before and after.
	public static string PlayFromMainCity(params string[] steps)
	{
		LastRun = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
		return Play(LastRun, NewGuest("Hero01"), steps);
	}

	/// From the start to the main city as a new guest, whose role is named so.
	static string[] NewGuest(string role)
	{
		return new[] { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
			"waitfor P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input " + role,
			"tap P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "waitfor P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel", "wait 30" };
	}

	/// A role of another account on the last PlayFromMainCity's run folder: BindLastGuest, then a new guest names its
	/// role Second; plays the steps as PlayFromMainCity does.
	public static string PlayAsSecondRole(params string[] steps)
	{
		BindLastGuest();
		return Play(LastRun, NewGuest("Second"), steps);
	}

	/// The stored guest of the last run folder binds to the account player01 (the bind tip's register: the guest's role
	/// is that account's now), and the device's PlayerPrefs go, as after a new install, so that the next start on the
	/// folder is a new guest's.
	public static void BindLastGuest()
	{
		const string Login = "P_LoginWnd/Anchors/AnchorCenter/", Register = Login + "RegisterWnd/WndTitle/";
		Play(LastRun, new[] { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap " + Login + "LoginWnd/StartGameButton",
			"waitfor " + Login + "LoginWnd/BindGuestTip/btn_BindAccount", "tap " + Login + "LoginWnd/BindGuestTip/btn_BindAccount",
			"type " + Register + "UserName/Input player01", "type " + Register + "Password/Input secret99", "type " + Register + "PasswordConfirm/Input secret99",
			"tap " + Register + "ButtonRegister", "waitfor P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel" }, new string[0]);
		File.Delete(Path.Combine(LastRun, "playerprefs.txt"));
	}

	/// The run folder of the last PlayFromMainCity (server/role-T1.txt holds rows of its role's record).
	public static string LastRun;

	/// Starts the game again on the last PlayFromMainCity's run folder: the stored guest binds later and enters the
	/// main city; plays the steps as PlayFromMainCity does.
	public static string PlayAgain(params string[] steps)
	{
		const string Bind = "P_LoginWnd/Anchors/AnchorCenter/LoginWnd/BindGuestTip/btn_Delay";
		return Play(LastRun, new[] { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
			"waitfor " + Bind, "tap " + Bind, "waitfor P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel", "wait 30" }, steps);
	}

	/// A third servant in the role's record (a row of its own file) makes a team of three well under Bandit Fort's
	/// recommended power: from the main city to the level's formation, whose Fight shows the fight-power tips; then
	/// the steps, as PlayAgain.
	public static string PlayFromFightPowerTips(params string[] steps)
	{
		return PlayFromFightPowerTipsWith("", steps);
	}

	/// PlayFromFightPowerTips with more rows (one a line) in the role's own file.
	public static string PlayFromFightPowerTipsWith(string rows, params string[] steps)
	{
		const string Formation = "P_UIFormationWnd/Anchors/";
		PlayFromMainCity("wait 1");
		File.AppendAllText(Path.Combine(LastRun, "server", "role-T1.txt"),
			"ServantInPlayerPropertyList[] ID=3 TemplateID=1003 HeroLevel=10 HeroStar=1 HeroRank=1 FightPower=400\n" + rows);
		var all = new List<string> { "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30",
			"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/1/Icon", "wait 10",
			"tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 30", "tap " + Formation + "AnchorBottom/HeadPanel/Grid/1003", "wait 5",
			"tap " + Formation + "AnchorBottomRight/FightBtn", "wait 5" };
		all.AddRange(steps);
		return PlayAgain(all.ToArray());
	}

	static string Play(string run, string[] start, string[] steps)
	{
		Environment.SetEnvironmentVariable("GAME_RUN", run);
		Restart();
		UnityPlayer.StartScene();
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (string step in start) UnityPlayer.Perform(step);
			printed.GetStringBuilder().Clear();
			foreach (string step in steps) printed.Write(UnityPlayer.Perform(step));
		}
		finally
		{
			Console.SetOut(console);
			Environment.SetEnvironmentVariable("GAME_RUN", null);
			Restart();
		}
		return printed.ToString();
	}

	/// The nearest res folder up from the test's folder, as the engine finds it.
	static string Shipped()
	{
		for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			if (Directory.Exists(Path.Combine(d.FullName, "res"))) return Path.Combine(d.FullName, "res");
		throw new DirectoryNotFoundException("res");
	}
}
