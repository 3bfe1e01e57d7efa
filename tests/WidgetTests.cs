/*
 * Drives single NGUI-based components, either built on bare GameObjects or taken from instantiated
 * window prefabs, and checks what they show after setup calls, engine frames and simulated input.
 * Tests that read prefabs or table data call GameData.Use first; tests with timed behaviour reset
 * EngineLoop. Clicks and presses go through UICamera.Notify with the event name the component
 * listens for. The frame counts follow a step of 1/30 s, as the notice scroll's 10 units per frame
 * at 300 units per second shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Small UI components of the windows, on NGUI widgets and the engine frames.
public class WidgetTests
{
	[Theory]
	[InlineData(0.75f, 750)]
	[InlineData(1.5f, 1000)] // clamped to full
	[InlineData(0.25f, 250)]
	public void ExpBarFillsItsSegmentByTheValue(float value, int width)
	{
		GameData.Use();
		var root = (GameObject)Object.Instantiate(Resources.Load<GameObject>("UI Root"));
		var hud = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_HUD"));
		hud.transform.parent = root.transform.Find("UICamera/Anchor");      // where the window manager puts windows
		var exp = hud.GetComponentInChildren<UIExpComponent>(true);         // the HUD's exp bar (shipped views)
		// Screen width in UI units: the screen width scaled by the root's active height over the
		// screen height.
		int ratioWidth = (int)(Screen.width * (float)root.GetComponent<UIRoot>().activeHeight / Screen.height);
		// Passing ratioWidth - 1000 makes the background come out 1000 wide, so each fill width
		// reads as value times 1000, e.g. 0.75 gives 750.
		exp.Init(ratioWidth - 1000, 0f, 0);
		Assert.Equal(1000, exp.BackGround.width);
		exp.SetData(value);
		// The child named 0 carries the fill, and its width is what the test expects to be clamped
		// at 1000 for 1.5.
		Assert.Equal(width, exp.transform.Find("0").GetComponent<UISprite>().width);
	}

	[Fact]
	public void ServerWaitTimesOutAfterItsTime()
	{
		EngineLoop.Reset();
		var wait = new GameObject("wait").AddComponent<WaitingServerResponseComponent>();
		// A one second wait: not complete after 25 frames (about 0.83 s), complete after 35 (about
		// 1.17 s).
		wait.SetData(1f);
		EngineLoop.Run(25);
		Assert.False(wait.isCmp);
		EngineLoop.Run(10);
		Assert.True(wait.isCmp);
	}

	[Fact]
	public void TrialInfoFilledWhileClosedShowsItsTextAndItsBackClickCloses()
	{
		GameData.Use();
		var wnd = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_UITrialWnd"));
		var info = wnd.GetComponentInChildren<UITrialInfo>(true);   // the trial window's info popup (shipped view)
		var go = info.gameObject;
		go.SetActive(false);
		// The data is set while the popup is inactive, and the labels are read only after
		// SetActive(true), so the text must survive the object being off.
		info.SetData("T", "Boss", "Beat it");
		go.SetActive(true);
		Assert.Equal("Beat it", go.transform.Find("Content").GetComponent<UILabel>().text);
		Assert.Equal("T", go.transform.Find("Title").GetComponent<UILabel>().text);
		// A click on the BG1 child hides the popup's own object.
		UICamera.Notify(go.transform.Find("BG1").gameObject, "OnClick", null);
		Assert.False(go.activeSelf);
	}

	[Fact]
	public void SweepItemsPopInOneAfterAnotherByIndex()
	{
		EngineLoop.Reset();
		var items = new UILevelSweepItemComponent[2];
		for (int i = 0; i < 2; i++)
		{
			var go = new GameObject("sweep" + i);
			// Scale 2 is the rest size: items[1] is expected at zero while it waits and back at 2
			// once its delay has passed.
			go.transform.localScale = Vector3.one * 2f;
			items[i] = go.AddComponent<UILevelSweepItemComponent>();
			items[i].init();
			items[i].SetData(i * 3); // index 3 waits 0.45 s
		}
		// 9 frames are 0.3 s, still short of item 1's 0.45 s wait; 21 frames in all are 0.7 s.
		EngineLoop.Run(9);
		Assert.Equal(Vector3.one * 2f, items[0].transform.localScale);
		Assert.Equal(Vector3.zero, items[1].transform.localScale);
		EngineLoop.Run(12);
		Assert.Equal(Vector3.one * 2f, items[1].transform.localScale);
	}

	[Theory]
	[InlineData(BaseCommonItemEnum.Item, "sword_icon")]
	[InlineData(BaseCommonItemEnum.JinBi, "jinbi70")]
	[InlineData(BaseCommonItemEnum.EXP, "tili70")]
	[InlineData(BaseCommonItemEnum.Hero, "jinbi70")]
	public void RewardIconShowsItsKindAndItsClickGivesItsData(BaseCommonItemEnum kind, string sprite)
	{
		EngineLoop.Reset();
		var go = new GameObject("Reward");
		var icon = new GameObject("Icon");
		icon.transform.parent = go.transform;
		icon.AddComponent<UISprite>();
		var reward = go.AddComponent<BaseRewardItem>();
		reward.Init();
		// Init keeps the Icon child hidden until data arrives.
		Assert.False(icon.activeSelf);
		object data = new ItemStruct { m_ItemIcon = "sword_icon" }, clicked = null;
		reward.OnIconClick = d => clicked = d;
		// For Item the sprite comes from the ItemStruct's m_ItemIcon; the other kinds use fixed
		// sprites, and Hero expects the same one as JinBi.
		reward.SetData(kind, data);
		Assert.Equal(sprite, icon.GetComponent<UISprite>().spriteName);
		UICamera.Notify(icon, "OnClick", null);
		// The click hands back the very object passed to SetData.
		Assert.Same(data, clicked);
	}

	[Fact]
	public void TowerBuffShowsItsPercentAndItsTipWhileHeld()
	{
		GameData.Use();
		var grid = new GameObject("Grid");
		grid.transform.localPosition = new Vector3(100, 0, 0);
		var go = new GameObject("Buff");
		go.transform.parent = grid.transform;
		go.transform.localPosition = new Vector3(50, 0, 0);
		new GameObject("Label").AddComponent<UILabel>().transform.parent = go.transform;
		new GameObject("IconTexture").AddComponent<UITexture>().transform.parent = go.transform;
		var tip = new GameObject("Tip");
		new GameObject("DesclLabel").AddComponent<UILabel>().transform.parent = tip.transform;
		tip.SetActive(false);
		var buff = go.AddComponent<UITowerBattleBuffItemComponent>();
		buff.init(tip);
		// 1500 is shown as 15, so the value is divided by 100; ShowBufferID 4 picks the Attack
		// text from the game data.
		buff.SetData(new CraftHaveBuffer { BufferValue = 1500, ShowBufferID = 4 });
		Assert.Equal("15%", go.transform.Find("Label").GetComponent<UILabel>().text);
		// The tip starts inactive; pressing shows it with its text and position, and releasing
		// hides it again.
		UICamera.Notify(go, "OnPress", true);
		Assert.True(tip.activeSelf);
		Assert.Equal("Attack +15%", tip.transform.Find("DesclLabel").GetComponent<UILabel>().text);
		Assert.Equal(new Vector3(2, -60, 0), tip.transform.localPosition);
		UICamera.Notify(go, "OnPress", false);
		Assert.False(tip.activeSelf);
	}

	[Theory]
	[InlineData(6, "gold", "+50", "+70")]  // gold counts up with a plus
	[InlineData(9, "gem", "50", "70")]
	public void SweepResourceShowsItsItemIconAndRunningCount(int item, string icon, string first, string after)
	{
		GameData.Use();
		var wnd = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_UIBattleResultWnd"));
		// The container may be inactive, so transforms are searched with inactive ones included
		// and matched by name.
		var container = wnd.GetComponentsInChildren<Transform>(true).First(t => t.name == "AssetRewardContainer");
		// As the battle result's asset container makes each entry: a copy of its AssetPrefab (shipped view) in its grid.
		var go = NGUITools.AddChild(container.Find("AssetGrid").gameObject, container.Find("AssetPrefab").gameObject);
		go.SetActive(true);
		var asset = go.AddComponent<UILevelSweepAssetComponent>();
		asset.init();
		// The label shows 50 first; updateCount(20) adds to it, giving 70, and the plus sign
		// appears only for item 6.
		asset.SetData(item, 50);
		var label = go.transform.Find("Label").GetComponent<UILabel>();
		Assert.Equal(icon, go.transform.Find("Icon").GetComponent<UISprite>().spriteName);
		Assert.Equal(first, label.text);
		asset.updateCount(20);
		Assert.Equal(after, label.text);
	}

	[Fact]
	public void TowerHeroHpBarSlidesToItsNewValue()
	{
		EngineLoop.Reset();
		var go = new GameObject("Hero");
		var bar = new GameObject("ExpContainer").AddComponent<UIProgressBar>();
		bar.transform.parent = go.transform;
		var hp = go.AddComponent<UITowerBuffEffectHpComponent>();
		hp.init();
		// The bar is set to 1 at once and then slides toward 0.4: partway after 8 frames, and at
		// 0.4 to three places after 20.
		hp.SetData(1f, 0.4f);
		Assert.Equal(1f, bar.value);
		EngineLoop.Run(8);
		Assert.InRange(bar.value, 0.41f, 0.99f);
		EngineLoop.Run(12);
		Assert.Equal(0.4f, bar.value, 3);
	}

	[Theory]
	[InlineData(true, true, 3012)]   // after the panel's draw calls: 3000 + 2 + 10
	[InlineData(true, false, 3010)]
	[InlineData(false, true, 10)]    // no panel: the offset alone
	public void EffectRenderQueueSitsOnItsPanel(bool panel, bool reserved, int queue)
	{
		EngineLoop.Reset();
		var root = new GameObject("Panel").AddComponent<UIPanel>();
		// Two null entries make drawCalls.Count 2, which is the amount the queue adds.
		root.drawCalls.Add(null);
		root.drawCalls.Add(null);
		var fx = new GameObject("Effect");
		var mesh = fx.AddComponent<MeshRenderer>();
		mesh.sharedMaterial = new Material((Shader)null);
		var rq = fx.AddComponent<UIRenderQueue>();
		rq.RenderRoot = panel ? root : null;
		// The draw call count is added only when UseReservedRenderQueue is set: 3000 + 10 = 3010
		// without it.
		rq.UseReservedRenderQueue = reserved;
		rq.renderQueue = 10;
		EngineLoop.Step();
		Assert.Equal(queue, mesh.material.renderQueue);
		Assert.True(rq.enabled);        // keeps following the panel
		// With runOnlyOnce set, the next frame leaves the component disabled.
		rq.runOnlyOnce = true;
		EngineLoop.Step();
		Assert.False(rq.enabled);
	}

	[Fact]
	public void MainMenuButtonsOpenAndHideInCascadeByIndex()
	{
		EngineLoop.Reset();
		var go = new GameObject("BtnBag");
		go.SetActive(false);
		var btn = go.AddComponent<UIMainMenuBtnComponent>();
		btn.StartOpenAnimation(2);      // waits 0.2 s, then grows in 0.2 s
		// StartOpenAnimation activates the object at once, while the scale stays zero through the
		// wait: 5 frames are under 0.2 s and 15 frames (0.5 s) cover wait plus growth.
		Assert.True(go.activeSelf);
		EngineLoop.Run(5);
		Assert.Equal(Vector3.zero, go.transform.localScale);
		EngineLoop.Run(10);
		Assert.Equal(Vector3.one, go.transform.localScale);
		// With index 0, 10 frames (about 0.33 s) are enough to shrink the button back to zero.
		btn.StartHideAnimation(0);
		EngineLoop.Run(10);
		Assert.Equal(Vector3.zero, go.transform.localScale);
	}

	[Theory]
	[InlineData(1, "DiYiMing", null)]   // the top three show a medal
	[InlineData(3, "DiSanMing", null)]
	[InlineData(5, "", "5")]            // the others their number
	public void RankShowsAMedalForTheTopThreeElseItsNumber(int rank, string medal, string number)
	{
		EngineLoop.Reset();
		var win = new GameObject("RankItem").AddComponent<BaseWinCompBehavior>();
		var sprite = new GameObject("Medal").AddComponent<UISprite>();
		var label = new GameObject("Num").AddComponent<UILabel>();
		// RankNumHandle switches and fills only the sprite and label passed in, with exactly one
		// of them left active.
		win.RankNumHandle(rank, sprite, label);
		Assert.Equal(number == null, sprite.gameObject.activeSelf);
		Assert.Equal(number != null, label.gameObject.activeSelf);
		if (number == null) Assert.Equal(medal, sprite.spriteName); else Assert.Equal(number, label.text);
	}

	[Fact]
	public void SmallWindowClosesFromItsCloseButton()
	{
		EngineLoop.Reset();
		var go = new GameObject("Win");
		var win = go.AddComponent<BaseWinCompBehavior>();
		win.CloseBtnObj = new GameObject("Close");
		win.CloseBtnObj.transform.parent = go.transform;
		// Init is called twice, and one click on the close button must still hide the window.
		win.Init();
		win.Init();
		UICamera.Notify(win.CloseBtnObj, "OnClick", null);
		Assert.False(go.activeSelf);
		// Show reactivates the same object after it was closed.
		win.Show();
		Assert.True(go.activeSelf);
	}

	[Fact]
	public void QuestRewardShowsItsItemRowIconNameAndCount()
	{
		GameData.Use();
		var go = new GameObject("QuestReward");
		foreach (var n in new[] { "Label", "NameLabel" }) new GameObject(n).AddComponent<UILabel>().transform.parent = go.transform;
		var icon = new GameObject("Icon");
		icon.AddComponent<UISprite>();
		icon.transform.parent = go.transform;
		var item = go.AddComponent<BaseRewardItemTemplate>();
		item.Init();
		// Foreign key 9 points at the item row in the game data, whose icon and name the tile
		// shows; the count is shown as x3.
		var reward = new QuestStruct.QuestRewardItem { RewardItem = new ViForeignKey32<ItemStruct>(9), rewardItemCount = 3 };
		item.SetData(new BaseCommonItemData { ItemType = (byte)BaseCommonItemEnum.Item, Data = reward });
		Assert.Equal("gem", icon.GetComponent<UISprite>().spriteName);
		Assert.Equal("Gem", go.transform.Find("NameLabel").GetComponent<UILabel>().text);
		Assert.Equal("x3", go.transform.Find("Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ScrolledListKeepsItsDragColliderOverTheView()
	{
		EngineLoop.Reset();
		var list = new GameObject("List");
		var box = list.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 5, 0);
		var scroller = new GameObject("Scroll");
		scroller.transform.localScale = new Vector3(1, 2, 1);
		var panel = scroller.AddComponent<UIPanel>();
		panel.clipRange = new Vector4(0, 0, 300, 400);
		var keep = list.AddComponent<UIBoxColliderPosUpdate>();
		keep._scollerObj = scroller.transform;
		keep.Init();
		// ScollerUpdate(20) moves the scroller up 20 and the clip offset down 20, so the clipped
		// view stays in place; the collider center is checked after one frame.
		keep.ScollerUpdate(20f);
		EngineLoop.Step();
		Assert.Equal(new Vector3(0, 20, 0), scroller.transform.localPosition);
		Assert.Equal(new Vector4(0, -20, 300, 400), panel.clipRange);
		Assert.Equal(-5f, box.center.y);       // 5 - 20 / 2
		// InitPanel returns the clip offset to zero.
		keep.InitPanel();
		Assert.Equal(new Vector4(0, 0, 300, 400), panel.clipRange);
	}

	[Fact]
	public void ItemTileShowsItsInfoWhileHeldAndGivesItsItemWhenClicked()
	{
		GameData.Use();
		var wnd = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_UICopyBoardWnd"));
		var tile = wnd.GetComponentInChildren<UIItemBase>(true);     // a reward tile of the copy board (shipped view)
		// Init hides the Icon before any data; SetData on the active tile shows it again.
		tile.Init();
		var icon = tile.transform.Find("Icon").gameObject;
		Assert.False(icon.activeSelf);
		var gem = ViSealedDB<ItemStruct>.Data(9);
		object clicked = null;
		var held = new System.Collections.Generic.List<(bool, int)>();
		tile.OnIconClick = d => clicked = d;
		// Press and release each report the item id 9 through ShowItemInfo, while the click
		// reports the item struct itself.
		tile.ShowItemInfo = (press, id, t) => held.Add((press, id));
		tile.gameObject.SetActive(true);
		tile.SetData(gem);
		Assert.True(icon.activeSelf);
		UICamera.Notify(icon, "OnPress", true);
		UICamera.Notify(icon, "OnPress", false);
		UICamera.Notify(icon, "OnClick", null);
		Assert.Equal(new[] { (true, 9), (false, 9) }, held);
		Assert.Same(gem, clicked);
	}

	[Fact]
	public void CardTweensAreCollectedOnceThenReplayedFromTheStart()
	{
		EngineLoop.Reset();
		var card = new GameObject("Card");
		var pop = card.AddComponent<TweenScale>();
		pop.from = Vector3.one * 2f;
		pop.to = Vector3.one;
		pop.duration = 0.3f;
		var replay = new UITweenScale();
		replay.InitTweener(card);            // first call: only collects
		EngineLoop.Run(15);
		Assert.False(pop.enabled);           // played out
		Assert.Equal(Vector3.one, card.transform.localScale);
		replay.InitTweener(card);            // later calls: rewind and play again
		Assert.True(pop.enabled);
		EngineLoop.Step();
		// One frame after the rewind the scale is still near its from value of 2, so above 1.5.
		Assert.True(card.transform.localScale.x > 1.5f);
		// 15 frames are 0.5 s, past the 0.3 s duration, so the tween ends at its to value.
		EngineLoop.Run(15);
		Assert.Equal(Vector3.one, card.transform.localScale);
	}

	[Fact]
	public void ActivityPanelIsUsableOnlyWhileShownAndAlive()
	{
		EngineLoop.Reset();
		var panel = new GameObject("Activity").AddComponent<ActivityBaseComp>();
		// IsUsable needs the object shown and not destroyed: Hide makes it false and Show makes
		// the object active again.
		Assert.True(panel.IsUsable());
		panel.Hide();
		Assert.False(panel.IsUsable());
		panel.Show();
		Assert.True(panel.gameObject.activeSelf);
		Object.DestroyImmediate(panel.gameObject);
		// The C# reference still exists after DestroyImmediate, and IsUsable must answer false for
		// it.
		Assert.False(panel.IsUsable());
	}

	[Theory]
	[InlineData(e_Area.CN, "UI/Standby.jpg")]
	[InlineData(e_Area.EU, "UI/Standby_EU.jpg")]   // the EU build has its own image
	public void StandbyWarningShowsTheAreasImageTurnedOver(e_Area area, string image)
	{
		EngineLoop.Reset();
		// AreaConfig is shared across tests, so the area is put back before any assertion can
		// fail.
		var old = AreaConfig.Instance.mArea;
		AreaConfig.Instance.mArea = area;
		var go = new GameObject("Warn");
		var warn = go.AddComponent<StandbyWarningController>();
		go.SetActive(false);
		// WarnOnce takes the path without its extension and works on an inactive object, which is
		// active again three frames later.
		warn.WarnOnce("UI/Standby");
		EngineLoop.Run(3);
		AreaConfig.Instance.mArea = old;
		var tex = go.GetComponent<UITexture>();
		Assert.True(go.activeSelf);
		Assert.Equal(image, tex.textureName);
		// Scale -1 on x and y turns the image over; the texture width is then compared with the
		// widget width.
		Assert.Equal(new Vector3(-1, -1, 1), go.transform.localScale);
		Assert.Equal(tex.width, tex.mainTexture.width);
	}

	[Theory]
	[InlineData(50, false)]   // fits: stays put, no copy
	[InlineData(300, true)]   // too long: scrolls left with a copy following
	public void LongNoticeTextScrollsThroughItsPanel(int labelWidth, bool scrolls)
	{
		EngineLoop.Reset();
		var panel = new GameObject("Notice").AddComponent<UIPanel>();
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.baseClipRegion = new Vector4(0, 0, 100, 30);
		// Both labels get the same width, so whether the text scrolls depends only on labelWidth
		// against the clip width of 100.
		UILabel Label(string n) { var l = new GameObject(n).AddComponent<UILabel>(); l.transform.parent = panel.transform; l.width = labelWidth; return l; }
		var slide = panel.gameObject.AddComponent<LabelSlide>();
		slide.labelpanel = panel;
		slide.labelobj = Label("Text");
		slide.labelobjClone = Label("Copy");
		slide.labelobj.text = "News";
		slide.slideSpeed = 300f;
		EngineLoop.Step();
		Assert.Equal("News", slide.labelobjClone.text);
		Assert.Equal(scrolls, slide.labelobjClone.gameObject.activeSelf);
		float start = slide.labelobj.transform.localPosition.x;
		Assert.Equal(scrolls ? 140f : 0f, start, 0);          // placed at 150, then one frame of 10
		EngineLoop.Run(15);
		// 15 frames at 10 units each move the label 150 to the left when it scrolls.
		Assert.Equal(scrolls ? start - 150f : 0f, slide.labelobj.transform.localPosition.x, 0);
	}

	[Fact]
	public void LobbyEntryRedPointFallsBackToItsTipChild()
	{
		EngineLoop.Reset();
		var entry = new GameObject("Legion").AddComponent<UnionEnterBtnItemForLobby>();
		var tip = new GameObject("Tip");
		tip.AddComponent<UISprite>();
		tip.transform.parent = entry.transform;
		tip.SetActive(false);
		// With only a Tip child present, the call shows and hides that child.
		entry.RefreshRedPointTips(true);
		Assert.True(tip.activeSelf);
		entry.RefreshRedPointTips(false);
		Assert.False(tip.activeSelf);
	}
}
