using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using M = WndModuleDefine.WNDMODULE;

// The game's windows as the window manager (cWndManager) opens them on the UI root, with their views from res/.
public class ScreenTests : IDisposable
{
	/// A fresh window manager and window set on a fresh engine: the game builds both once, so their statics are cleared first.
	static cWndManager Start()
	{
		GameData.Use();
		Clear();
		SoundManager.Instance.Init();
		SimpleObjectPoolManager.Instance.Init();
		return cWndManager.Instance;
	}

	/// Drops the singletons these tests build (their objects die with the engine's reset), so that later tests build their own.
	static void Clear()
	{
		foreach (var t in new[] { typeof(cWndManager), typeof(AllWndInstance), typeof(SoundManager), typeof(SimpleObjectPoolManager) })
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
			{
				object v = f.GetValue(null);
				var clear = v == null ? null : f.FieldType.GetMethod("Clear", Type.EmptyTypes);
				if (clear != null) clear.Invoke(v, null);
				else if (!f.IsInitOnly && !f.FieldType.IsValueType && f.FieldType != typeof(string)) f.SetValue(null, null);
			}
		const BindingFlags S = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
		typeof(cGameChiefDispatcher).GetField("_mInstance", S).SetValue(null, null);
		typeof(cGameChiefDispatcher).GetField("mChiefDispatcherHelper", S).SetValue(null, null);
		typeof(Player).Assembly.GetType("LocalPlayerControler").GetField("_instance", S).SetValue(null, null);
	}

	public void Dispose() { Clear(); }

	/// A local player with no properties (LocalPlayerControler is internal to the game; its Start needs the server's property stream).
	static Player LocalPlayer()
	{
		var t = typeof(Player).Assembly.GetType("LocalPlayerControler");
		t.GetMethod("Create").Invoke(null, null);
		var player = new Player();
		player.Enable(42);
		t.GetField("_localPlayer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(t.GetProperty("Instance").GetValue(null), player);
		return player;
	}

	/// Adds rows to a data table the way the game streams them in (ViSealedDB.Load, appending to the shipped rows).
	static void Rows<T>(string json) where T : ViSealedData
	{
		ViSealedDB<T>.Ready();
		var bytes = System.Text.Encoding.UTF8.GetBytes(json);
		var IS = new ViIStream();
		IS.Init(bytes, 0, bytes.Length);
		ViSealedDB<T>.Load(IS, true);
	}

	static GameObject Find(ViewController w, string path) { return w.WndRootGameobject.transform.Find(path).gameObject; }
	static string Text(ViewController w, string path) { return Find(w, path).GetComponent<UILabel>().text; }

	// The alert: a second alert covers the first; OK answers the top one's callback and shows the one beneath, the last answer closes the window.
	[Fact]
	public void AlertShowsTheTopAlertAndConfirmAnswersIt()
	{
		var wm = Start();
		var alert = AllWndInstance.Instance.AlertWndInstance;
		wm.OutCallActiveResidentWnd(M.WND_ALERT);
		var answers = new System.Collections.Generic.List<string>();
		alert.SetData("Quit", "Leave\\nnow?", 3, (b, d) => answers.Add("quit " + b), null, "Yes");
		alert.SetData("Buy", "Spend 5?", 1, (b, d) => answers.Add("buy " + b), null, "OK");
		EngineLoop.Step();
		Assert.Equal("Buy", Text(alert, "Anchors/AnchorCenter/TitleLabel"));
		Assert.False(Find(alert, "Anchors/AnchorCenter/Buttons/BtnCancel").activeSelf);
		UICamera.Notify(Find(alert, "Anchors/AnchorCenter/Buttons/BtnConfirm"), "OnClick", null);
		Assert.Equal("Leave\nnow?", Text(alert, "Anchors/AnchorCenter/LabelContent"));
		Assert.Equal("Yes", Text(alert, "Anchors/AnchorCenter/Buttons/BtnConfirm/Label"));
		Assert.True(Find(alert, "Anchors/AnchorCenter/Buttons/BtnCancel").activeSelf);
		UICamera.Notify(Find(alert, "Anchors/AnchorCenter/Buttons/BtnCancel"), "OnClick", null);
		Assert.Equal(new[] { "buy 1", "quit 2" }, answers);
		Assert.False(alert.IsOpen());
		Assert.False(wm.IsContainResidentWnd(M.WND_ALERT));
	}

	// The gift code window: Send writes the typed code as the player's gift request and closes the window.
	[Fact]
	public void GiftCodeSendRequestsTheTypedCode()
	{
		var wm = Start();
		var player = LocalPlayer();
		var wnd = AllWndInstance.Instance.UIExchangeCodeWndInstance;
		wm.OutCallActiveResidentWnd(M.WND_ExchangeCode);
		EngineLoop.Step();
		Find(wnd, "Anchors/AnchorCenter/Text/Input").GetComponent<UIInput>().value = "GIFT7";
		UICamera.Notify(Find(wnd, "Anchors/AnchorCenter/Buttons/SendBtn"), "OnClick", null);
		var expect = new ViOStream();
		expect.Append((ushort)60035); expect.Append((ushort)216); expect.Append(player.ID); expect.Append("GIFT7");
		Assert.Equal(expect.ToArray(), player.RPC.OS.ToArray());
		Assert.False(wnd.IsOpen());
	}

	// A guide page's level-unlock trigger holds once the player's level reaches its level limit row's (row 12 needs 10,
	// row 14 needs 15; the player is at 12).
	[Fact]
	public void GuideLevelUnlockTriggerFollowsTheLevelLimitRow()
	{
		Start();
		var property = new PlayerReceiveProperty();
		property.Level.Value = 12;
		typeof(Player).GetField("_property", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(LocalPlayer(), property);
		Rows<GuidePageStruct>("[{\"ID\":990100,\"GroupID\":99,\"TriggerConditions\":[{\"TriggerType\":5,\"Parameter\":\"12\"}]},"
			+ "{\"ID\":990101,\"GroupID\":99,\"TriggerConditions\":[{\"TriggerType\":5,\"Parameter\":\"14\"}]}]");
		Assert.True(ConditionContainer.ParseData("990100").evaluateCondition(""));
		Assert.False(ConditionContainer.ParseData("990101").evaluateCondition(""));
	}

	// The lucky wheel's rank panel: a player ranked 300 claims the rank reward of rank 300.
	[Fact]
	public void TurntableRankClaimSendsTheWholeRank()
	{
		Start();
		var player = LocalPlayer();
		var go = new GameObject("RankPanel");
		go.SetActive(false);
		var panel = go.AddComponent<TurntableScoreRewardRankPanel>();
		panel.BackBtnObj = new GameObject("BackBtn");
		panel.GetRewardBtnObj = new GameObject("GetRewardBtn");
		go.SetActive(true);
		typeof(TurntableScoreRewardRankPanel).GetField("MyRank", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, 300);
		UICamera.Notify(panel.GetRewardBtnObj, "OnClick", null);
		var expect = new ViOStream();
		expect.Append((ushort)60035); expect.Append((ushort)280); expect.Append(player.ID); expect.Append(300u);
		Assert.Equal(expect.ToArray(), player.RPC.OS.ToArray());
	}

	// A level reward row showing a claimable level, reused for a level with no player data, shows that level as not
	// claimable and no longer follows the level it showed before.
	[Fact]
	public void LevelRewardRowReusedForALevelWithNoDataShowsItUnclaimable()
	{
		Start();
		var property = new PlayerReceiveProperty();
		var entry = new ReceiveDataLevelRewardProperty();
		entry.ReceiveState.Value = (int)LevelRewardState.receive;
		property.LevelRewardPropertyList.Array[new ViStreamUInt32(10)] = new ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataLevelRewardProperty>(new ViStreamUInt32(10), entry);
		typeof(Player).GetField("_property", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(LocalPlayer(), property);
		Rows<UITextStruct>("[{\"ID\":1501,\"Name\":\"Get\"}]");
		var rewards = new GameObject("LevelReward").AddComponent<LevelRewardComponent>();
		rewards.levelRewardList.Add(new LevelRewardStruct { ID = 10 });
		rewards.levelRewardList.Add(new LevelRewardStruct { ID = 20 });
		var row = new GameObject("Row").AddComponent<LevelRewardItem>();
		row.mlevelRewardComp = rewards;
		row.mBtnText = new GameObject("BtnText").AddComponent<UILabel>();
		row.getRewardBtn = new GameObject("Get");
		row.disableRewardBtn = new GameObject("Disable");
		row.doneRewardBtn = new GameObject("Done");
		row.SetData(0);
		Assert.True(row.getRewardBtn.activeSelf);
		row.SetData(1);
		Assert.False(row.getRewardBtn.activeSelf);
		Assert.True(row.disableRewardBtn.activeSelf);
		entry.ReceiveState.OnUpdateInvoke(null);
	}

	// The gift answer: the reward window pops over the gift code window with one head per reward (none for a zero count); its close button closes it.
	[Fact]
	public void GiftAnswerShowsEachRewardOverTheGiftWindow()
	{
		var wm = Start();
		var all = AllWndInstance.Instance;
		var player = LocalPlayer();
		Rows<ColorStruct>("[{\"ID\":1,\"Rank\":1,\"ColorFormatStr\":\"ffffff\"}]");
		wm.OutCallActiveResidentWnd(M.WND_ExchangeCode);
		player.OnResponeGiftBag(new System.Collections.Generic.List<BattleDropProperty> {
			new BattleDropProperty { ItemType = 1, ItemID = 6, ItemCount = 100 }, new BattleDropProperty { ItemType = 1, ItemID = 9, ItemCount = 0 }, new BattleDropProperty { ItemType = 1, ItemID = 9, ItemCount = 3 } });
		EngineLoop.Step();
		var reward = all.RewardShowViewWndInstance;
		Assert.Same(all.UIExchangeCodeWndInstance, reward.GetParent());
		var grid = Find(reward, "Anchors/Board/Rewards/Panel/Grid").transform;
		Assert.Equal(2, grid.childCount);
		Assert.Equal("[ffffff]Gold[-]", grid.GetChild(0).Find("ItemNameLabel").GetComponent<UILabel>().text);
		Assert.Equal("3", grid.GetChild(1).Find("ItemCountLabel").GetComponent<UILabel>().text);
		UICamera.Notify(Find(reward, "Anchors/Cover/Close"), "OnClick", null);
		Assert.False(reward.IsOpen());
		Assert.True(all.UIExchangeCodeWndInstance.IsOpen());
	}

	// The tap notice (a friend request's answer): shows the text in white, then closes on a tap on its background or by itself after the notice delay.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void NoticeShowsTheAnswerAndClosesOnTapOrAfterItsDelay(bool tap)
	{
		var wm = Start();
		var notice = AllWndInstance.Instance.TouchNoticeWndInstance;
		LocalPlayer().OnResponePlayerAddFriend(1);
		EngineLoop.Step();
		Assert.Equal("[FFFFFF]\u53d1\u9001\u597d\u53cb\u7533\u8bf7\u6210\u529f[-]", Text(notice, "Anchors/Desc/Content"));
		if (tap) UICamera.Notify(Find(notice, "Anchors/BG"), "OnClick", null);
		else EngineLoop.Run(30);
		Assert.Equal(!tap, notice.IsOpen());
		EngineLoop.Run(tap ? 1 : 30);
		Assert.False(notice.IsOpen() || wm.IsContainResidentWnd(M.WND_TouchNotice));
	}

	// A resident window: closing keeps its object for the next open; destroying drops it, and the next open loads the view afresh.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ResidentWindowKeepsItsObjectUnlessDestroyed(bool destroy)
	{
		var wm = Start();
		var text = AllWndInstance.Instance.ShowTextWndInstance;
		wm.OutCallActiveResidentWnd(M.WND_SHOWTEXT);
		var first = text.WndRootGameobject;
		Assert.Same(wm.UIAnchorObject.transform, first.transform.parent);
		if (destroy) wm.OutCallDestoryResidentWnd(M.WND_SHOWTEXT); else wm.OutCallDeactiveResidentWnd(M.WND_SHOWTEXT);
		EngineLoop.Step();
		Assert.False(text.IsOpen() || wm.IsContainResidentWnd(M.WND_SHOWTEXT));
		Assert.Equal(destroy, first == null);
		wm.OutCallActiveResidentWnd(M.WND_SHOWTEXT);
		Assert.True(text.IsOpen());
		Assert.Equal(!destroy, text.WndRootGameobject == first);
	}

	// The rules window: a title and one row per pair of texts (heading, body with ??? as line breaks); its close button goes back to the parent.
	[Fact]
	public void RulesShowOneRowPerTextPairAndCloseToTheParent()
	{
		var wm = Start();
		var all = AllWndInstance.Instance;
		Rows<UITextStruct>("[{\"ID\":990000,\"Name\":\"Rules\"},{\"ID\":990001,\"Name\":\"Entry\"},{\"ID\":990002,\"Name\":\"Pay???Enter\"},"
			+ "{\"ID\":990003,\"Name\":\"Prize\"},{\"ID\":990004,\"Name\":\"Gold\"}]");
		wm.OutCallActiveResidentWnd(M.WND_SHOWTEXT);
		all.ShowTextWndInstance.PopChild(M.WND_RULE_VIEW);
		all.RuleViewWndInstance.SetData(990000, 990001, 990004, false);
		EngineLoop.Step();
		var rule = all.RuleViewWndInstance;
		Assert.Equal("Rules", Text(rule, "Anchors/Rule/Title/Label"));
		var table = Find(rule, "Anchors/Rule/Panel/Info/Table").transform;
		Assert.Equal(2, table.childCount);
		Assert.Equal("Pay\nEnter", table.Find("Item990001/Label2").GetComponent<UILabel>().text);
		Assert.Equal("Prize", table.Find("Item990003/Label").GetComponent<UILabel>().text);
		UICamera.Notify(Find(rule, "Anchors/Rule/Close"), "OnClick", null);
		Assert.False(rule.IsOpen());
		Assert.True(all.ShowTextWndInstance.IsOpen());
	}

	// A window keeps one child at a time, two depth steps above itself; Back closes the child and leaves the parent open.
	[Fact]
	public void ChildWindowSitsAboveItsParentUntilBack()
	{
		var wm = Start();
		var all = AllWndInstance.Instance;
		wm.OutCallActiveResidentWnd(M.WND_SHOWTEXT);
		all.ShowTextWndInstance.SetDepth(10);
		all.ShowTextWndInstance.OpenChild(M.WND_TIP_NOTICE);
		Assert.Equal(12, all.TipNoticeWndWndInstance.WndRootGameobject.GetComponent<UIPanel>().depth);
		Assert.Same(all.ShowTextWndInstance, all.TipNoticeWndWndInstance.GetParent());
		all.ShowTextWndInstance.OpenChild(M.WND_ALERT);
		Assert.False(all.TipNoticeWndWndInstance.IsOpen());
		Assert.True(all.AlertWndInstance.IsOpen());
		all.ShowTextWndInstance.Back();
		Assert.False(all.AlertWndInstance.IsOpen() || wm.IsContainResidentWnd(M.WND_ALERT));
		Assert.True(all.ShowTextWndInstance.IsOpen());
	}

	// The window stack: a window's own open/switch/return waits for the manager's late update; a covered window cannot close itself; the root stays.
	[Fact]
	public void WindowStackRunsAWindowsRequestsOnTheNextFrame()
	{
		var wm = Start();
		var text = AllWndInstance.Instance.ShowTextWndInstance;
		var tip = AllWndInstance.Instance.TipNoticeWndWndInstance;
		wm.OutCallOpenSubWnd(M.WND_SHOWTEXT);
		text.OpenSubWnd(M.WND_TIP_NOTICE);
		Assert.True(text.IsOpen() && !tip.IsOpen());
		EngineLoop.Step();
		Assert.True(tip.IsOpen() && !text.IsOpen());
		text.ReturnParentWnd();
		EngineLoop.Step();
		Assert.True(tip.IsOpen());
		tip.SwitchWnd(M.WND_RULE_VIEW);
		EngineLoop.Step();
		Assert.True(AllWndInstance.Instance.RuleViewWndInstance.IsOpen() && !tip.IsOpen() && !text.IsOpen());
		AllWndInstance.Instance.RuleViewWndInstance.ReturnParentWnd();
		EngineLoop.Step();
		Assert.True(text.IsOpen() && !AllWndInstance.Instance.RuleViewWndInstance.IsOpen());
		wm.OutCallReturnParentWnd();
		wm.OutCallReturnParentWnd();
		Assert.False(text.IsOpen());
	}

	// The event system (EventSys, internal to the game): an event set while its window is hidden waits through the updates while the window
	// stays hidden, and fires once, at the first update after the window shows.
	[Fact]
	public void EventForAHiddenWindowWaitsUntilTheWindowShows()
	{
		EngineLoop.Reset();
		var t = typeof(EventCallBack).Assembly.GetType("EventSys");
		object events = Activator.CreateInstance(t);
		var wnd = new GameObject("wnd");
		wnd.SetActive(false);
		var got = new System.Collections.Generic.List<object>();
		var type = (EventSysType)1;
		t.GetMethod("RegisterEvent").Invoke(events, new object[] { type, new EventCallBack((a, b) => got.Add(a)), wnd });
		t.GetMethod("SetEvent").Invoke(events, new object[] { type, "reward", null });
		t.GetMethod("Update").Invoke(events, null);
		Assert.Empty(got);
		wnd.SetActive(true);
		t.GetMethod("Update").Invoke(events, null);
		t.GetMethod("Update").Invoke(events, null);
		Assert.Equal(new object[] { "reward" }, got);
	}

	// Leaving the game state (SwitchPrimaryState) closes the stacked windows at the next frame; CloseAllWnd destroys them.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void StateChangeClosesEveryStackedWindowNextFrame(bool destroy)
	{
		var wm = Start();
		var text = AllWndInstance.Instance.ShowTextWndInstance;
		wm.OutCallOpenSubWnd(M.WND_SHOWTEXT);
		wm.OutCallOpenSubWnd(M.WND_TIP_NOTICE);
		var root = text.WndRootGameobject;
		if (destroy) wm.CloseAllWnd(); else wm.SwitchPrimaryState();
		Assert.True(AllWndInstance.Instance.TipNoticeWndWndInstance.IsOpen());
		EngineLoop.Step();
		Assert.False(AllWndInstance.Instance.TipNoticeWndWndInstance.IsOpen());
		Assert.Equal(destroy, text.WndRootGameobject == null);
		Assert.Equal(destroy, root == null);
		wm.OutCallOpenSubWnd(M.WND_SHOWTEXT);
		Assert.True(text.IsOpen());
	}

	// The window pool: a window object discarded with a delay is handed out again until the delay has passed; one discarded at once never is.
	[Theory]
	[InlineData(0f, false)]
	[InlineData(30f, true)]
	public void DiscardedWindowIsReusedOnlyWithinItsDelay(float delay, bool reused)
	{
		var wm = Start();
		var go = wm.GetWndGameObject("P_UIShowTextWnd", false);
		Assert.NotNull(go.transform.Find("Anchors"));
		wm.DiscardWnd(go, delay);
		Assert.Equal(reused, wm.GetWndGameObject("P_UIShowTextWnd", false) == go);
		wm.DiscardWnd(go, delay);
		EngineLoop.Run(32 * 60);
		Assert.True(go == null);
	}

}
