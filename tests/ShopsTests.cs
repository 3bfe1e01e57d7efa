using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The shops group's windows from the start (a guest login to the main city, as StartTests plays it): the welfare
// window with the single-charge rows of the player's record, and the recharge window's charge list.
public class ShopsTests
{
	const string Main = "P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid1/";
	const string Rows = "P_UIActivityWelfareWnd/Anchors/AnchorCenter/Activity/Activity_SingleRecharge/i_dragPanel/gc/";
	const string Charges = "P_UIRechargeWnd/Anchors/PanelOptimise/gc/";

	/// <summary>Starts the game on a fresh run folder, enters the main city as a new guest and plays the steps;
	/// returns what the steps and the game server printed.</summary>
	static string Play(params string[] steps)
	{
		Environment.SetEnvironmentVariable("GAME_RUN", Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")));
		Clean();
		UnityPlayer.StartScene();
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (string step in new[] { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
				"waitfor P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input Hero01",
				"tap P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "waitfor P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel", "wait 30" })
				UnityPlayer.Perform(step);
			printed.GetStringBuilder().Clear();
			foreach (string step in steps) printed.Write(UnityPlayer.Perform(step));
		}
		finally
		{
			Console.SetOut(console);
			Environment.SetEnvironmentVariable("GAME_RUN", null);
			Clean();
		}
		return printed.ToString();
	}

	/// <summary>The static fields of the game's own classes as they were before any test ran (taken when the test
	/// assembly loads), with the contents of the lists, sets and dictionaries they hold.</summary>
	static List<KeyValuePair<FieldInfo, object>> s_clean;
	static List<KeyValuePair<System.Collections.IEnumerable, object[]>> s_cleanContents;

	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void TakeClean()
	{
		s_clean = new List<KeyValuePair<FieldInfo, object>>();
		s_cleanContents = new List<KeyValuePair<System.Collections.IEnumerable, object[]>>();
		foreach (Type t in typeof(Player).Assembly.GetTypes())
			if (!t.ContainsGenericParameters)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral) continue;
					object v;
					try { v = f.GetValue(null); } catch (TargetInvocationException) { continue; }
					if (!f.IsInitOnly) s_clean.Add(new KeyValuePair<FieldInfo, object>(f, v));
					if (v is System.Collections.IEnumerable e && !(v is string) && v.GetType().GetMethod("Clear", Type.EmptyTypes) != null)
						s_cleanContents.Add(new KeyValuePair<System.Collections.IEnumerable, object[]>(e, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(e))));
				}
	}

	/// <summary>Puts the game's static fields back as they were before any test (a game started earlier in this
	/// process leaves its singletons there), then the engine's objects go (GameData.Use).</summary>
	static void Clean()
	{
		foreach (var f in s_clean) f.Key.SetValue(null, f.Value);
		foreach (var c in s_cleanContents)
		{
			Type t = c.Key.GetType();
			t.GetMethod("Clear", Type.EmptyTypes).Invoke(c.Key, null);
			foreach (object item in c.Value)
			{
				if (c.Key is System.Collections.IDictionary d) { var kv = item.GetType(); d[kv.GetProperty("Key").GetValue(item)] = kv.GetProperty("Value").GetValue(item); }
				else (t.GetMethod("Add") ?? t.GetMethod("Enqueue") ?? t.GetMethod("Push")).Invoke(c.Key, new[] { item });
			}
		}
		GameData.Use();
	}

	// The activity button asks for the opening-rank data, whose answer opens the welfare window; its single-charge tab
	// asks for the activity's config and lists it with the player's record (SingleChargeRewardList): charge 32 has a
	// claim waiting, charge 33 none; a claim reaches the server. Back, VIP, top up: the recharge window lists the
	// charges of the player's record, and the lifetime card, already bought, shows the code's notice, not a charge.
	[Fact]
	public void WelfareShowsTheSingleChargeRecordAndRechargeListsTheCharges()
	{
		string printed = Play("tap " + Main + "ActivityBtn", "waitfor " + Rows + "Template1/i_btnRecharge", "show", "tap " + Rows + "Template0/i_btnGetReward", "wait 30",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/VipContainer", "wait 10",
			"tap P_UIVIPWnd/Anchors/AnchorCenter/Btn_TopUp", "wait 10", "show", "tap " + Charges + "Template0", "wait 5", "show");
		Assert.Contains("i_labTitle \"Charge 60 ingots once\"", printed);
		Assert.Contains("i_labProgress \"Claimable 1, still open 1\"", printed);
		Assert.Contains("i_labProgress \"Claimable 0, still open 1\"", printed);
		Assert.Contains("PlayerRequestSingleChargeReward(282) sID=32", printed);
		Assert.Contains("_nameLabel \"60 ingots\"", printed);
		Assert.Contains("_desLabel \"60 ingots and 60 more the first time\"", printed);
		Assert.Contains("Content \"[FFFFFF]The lifetime card is already bought.[-]\"", printed);
	}

	// The first-charge window shows the first-recharge reward and its claim reaches the server; the tasks window
	// (from the level chapter) lists the main-line task of the player's record and the achievement claim reaches the
	// server.
	[Fact]
	public void FirstChargeAndTasksShowTheRecordAndTheirClaimsReachTheServer()
	{
		string printed = Play("tap " + Main + "FirstChargeBtn", "wait 10", "show", "tap P_UIFirstChargeWnd/Anchors/Btn_GetReward", "wait 30",
			"tap P_UIFirstChargeWnd/Anchors/Btn_Close", "wait 10", "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/TaskBtn", "wait 10", "tap P_UITasksWnd/Anchors/AnchorCenter/Board/P_TabContainer/TabGrid/Tab1",
			"wait 5", "show", "tap P_UITasksWnd/Anchors/AnchorCenter/Board/P_TabContainer/TabGrid/Tab2", "wait 5",
			"tap P_UITasksWnd/Anchors/AnchorCenter/Board/ProgressTab", "wait 30");
		Assert.Contains("ItemCountLabel \"20000\"", printed);
		Assert.Contains("PlayerRequestFirstRechargeReward(267)", printed);
		Assert.Contains("NameLabel \"Reach level 10\"", printed);
		Assert.Contains("PlayerReceiveAchieveTask(112)", printed);
	}

	// The seven-day window lists the day's targets of the player's record; a target's go opens the draw cards, whose
	// store button opens the hero store with its goods (one too dear for the player's ingots), and a buy reaches the
	// server.
	[Fact]
	public void SevenDaysGoReachesTheDrawCardsWhoseHeroStoreSells()
	{
		const string Store = "P_ArenaStore/Anchors/Board/PanelOptimise/gc/";
		string printed = Play("tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10", "show",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template0/BtnGet", "wait 10", "tap P_DrawCardNew/Anchors/StoreBtn", "wait 10",
			"wait 10", "show", "tap " + Store + "Template0/BtnBuy", "wait 10", "tap P_BuyStoreItem/Anchors/Board/Buy", "wait 30");
		Assert.Contains("LblProgressDesc \"Draw one hero card\"", printed);
		Assert.Contains("LblProgress \"5/5\"", printed);
		Assert.Contains("Gift pouch[-]\"", printed);
		Assert.Contains("Price \"500\"", printed);
		Assert.Contains("BuyHeroShopItem(128) itemModelID=1", printed);
	}

	// The cornucopia button shows once the stand-in answers the cornucopia's time; its window previews the pool's
	// drops, a draw reaches the server, and the rank window opens with its tabs. The daily recharge window lists its
	// levels from the stand-in's answer, the compensation's claim reaches the server, and the festival window lists
	// its exchanges (one exchange reaches the server).
	[Fact]
	public void CornucopiaDailyRechargeFestivalAndCompensationFromTheMainButtons()
	{
		const string Grid2 = "P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/";
		string printed = Play("tap " + Grid2 + "CornucopiaBtn", "waitfor P_UICornucopiaWnd/Anchors/Draw1BtnObj", "wait 5", "show",
			"tap P_UICornucopiaWnd/Anchors/Draw1BtnObj", "wait 30", "tap P_UICornucopiaWnd/Anchors/RankBtnObj", "wait 10", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"tap " + Grid2 + "AccumulateChargeBtn", "wait 10", "show", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"tap " + Grid2 + "CompensateRewardBtn", "wait 10", "tap P_EncourageRewardWnd/Anchors/GetRewardBtnObj", "wait 30",
			"tap P_EncourageRewardWnd/Anchors/BackBtnObj", "wait 10", "tap " + Grid2 + "FestivalBtn", "wait 10", "show",
			"tap P_UIActivityFestivalWnd/Anchors/DragPanel/gc/Template0/ExchangeBtn", "wait 30");
		Assert.Contains("ItemCountLabel \"20000\"", printed);
		Assert.Contains("PlayerRequestCornucopiaDrawReward(344)", printed);
		Assert.Contains("Label \"Elite rank\"", printed);
		Assert.Contains("Label \"Recharge 150 today\"", printed);
		Assert.Contains("TipLabel \"Exchanged 0/5\"", printed);
		Assert.Contains("PlayerRequestRechargeFestivalExchange(198) rid=1 count=1", printed);
		Assert.Contains("PlayerRequestCompensateReward(191)", printed);
	}
}
