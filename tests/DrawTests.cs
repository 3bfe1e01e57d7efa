using Xunit;

// The draw group's windows from the start (a guest login to the main city, as StartTests plays it; seven days →
// a target's go → the draw cards).
public class DrawTests
{
	const string Card = "P_DrawCardNew/Anchors/BG/UIPanel/gc/item1/Buttons/";

	static string Play(params string[] steps) { return GameData.PlayFromMainCity(steps); }

	static string[] ToDrawCards(params string[] steps)
	{
		var all = new System.Collections.Generic.List<string> { "tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template_0/BtnGet", "wait 20" };
		all.AddRange(steps);
		return all.ToArray();
	}

	// The hero draw's one card: the stand-in answers with the lottery's drop-pool row (the Archer, already owned), the
	// reward window reveals it and opens the hero window; closed, the reward window offers the next draw at the
	// lottery's price. The one card took its 280 ingots; the ten draw costs more than the 20 left: the gold tip tells how
	// many are missing.
	[Fact]
	public void AHeroDrawOpensTheRewardAndHeroWindowsAndTenDrawsShortOfIngotsOpenTheGoldTip()
	{
		string printed = Play(ToDrawCards("tap " + Card + "OnceBtn", "waitfor P_UIFaeryActiveWnd/Anchors/NameContainer", "wait 60", "show",
			"tap P_UIFaeryActiveWnd/Anchors/Cover/Background", "wait 30", "show",
			"tap P_UIDrawCardRewardWnd/Anchors/AnchorCenter/RewardContainer/Buttons/CloseBtn", "wait 10", "tap " + Card + "TenBtn", "wait 10", "show"));
		Assert.Contains("TitleLabel \"Archer is already yours: 10 shards instead\"", printed);
		Assert.Contains("TipLabel \"Hero draw points +10\"", printed);
		Assert.Contains("Label \"Draw once more\"", printed);
		Assert.Contains("GoldLabelDes \"Top up 2580 ingots\"", printed);
	}

	// The equipment draw's free card: the reward window reveals the drop-pool row and fills its next draw (the
	// draw-ticket count, then the lottery's price).
	[Fact]
	public void AFreeEquipmentDrawShowsItsRewardAndTheNextDraw()
	{
		string printed = Play(ToDrawCards("tap P_DrawCardNew/Anchors/BG/UIPanel/gc/item0/Buttons/OnceBtn",
			"waitfor P_UIDrawCardRewardWnd/Anchors/AnchorCenter/RewardContainer/CostContainer 600", "show"));
		Assert.Contains("TipLabel \"Equipment draw points +10\"", printed);
		Assert.Contains("Label \"Draw once more\"\n              CostContainer\n                Icon\n                Label \"200\"", printed.Replace("\r", ""));
	}

	// A drawn hero makes the stand-in broadcast the hero-count red packet in the player's name; its claim is answered
	// with the packet's reward.
	[Fact]
	public void AHeroDrawnBroadcastsARedPacketWhoseClaimShowsItsReward()
	{
		string printed = Play(ToDrawCards("tap " + Card + "OnceBtn", "wait 5", "show", "tap P_RedPacketWnd/Anchors/GetButton/GetRedPacket", "wait 70", "show"));
		Assert.Contains("Content \"Hero01 has 2 heroes and sends a red packet!\"", printed);
		Assert.Contains("ContentLabel3 \"Packet: hero\"", printed);
		Assert.Contains("ContentLabel4 \"You got 20\"", printed);
	}

	// The seven-days daily-gift tab lists the day's pick-one gift; its get opens the pick-one window with the reward's
	// three items; OK with none chosen shows the code's notice, and a choice marks itself.
	[Fact]
	public void TheDailyGiftsGetOpensThePickOneWindow()
	{
		string printed = Play("tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10", "tap P_SevenDaysActivityWnd/RightComp/TabObjs1", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/DailyRewardComp/PanelOptimise/gc/Template_0/BtnGet", "wait 10", "tap P_SelectionBuyWnd/BtnOk", "show",
			"tap P_SelectionBuyWnd/BtnSelects1", "wait 5", "show");
		Assert.Contains("LblTabTitles1 \"Daily gift\"", printed);
		Assert.Contains("LblItemNames1 \"[00ff00]Sword shard[-]\"", printed);
		Assert.Contains("Content \"[FFFFFF]Choose one first[-]\"", printed);
		Assert.Contains("BtnSelects1\n          BtnSelectStates", printed.Replace("\r", ""));
	}

	// The welfare window's share tab lists the share rows with the player's record (the level share already taken);
	// a share opens the share window with its reward, whose share goes to the host's sharing stand-in.
	[Fact]
	public void TheWelfareShareTabOpensTheShareWindow()
	{
		const string Share = "P_UIActivityWelfareWnd/Anchors/AnchorCenter/Activity/Activity_WXShare/DragPanel/gc/";
		string printed = Play("wait 100", "tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid1/ActivityBtn", "wait 30",
			"tap P_UIActivityWelfareWnd/Anchors/AnchorCenter/PagePanel/Grid/TabItem(Clone)#3", "wait 10", "show", "tap " + Share + "Template_0/ShareEnableBtn", "wait 10", "show",
			"tap P_UIWXShareWnd/Anchors/ShareFriendBtn", "wait 5");
		Assert.Contains("DescLabel \"Reach level 10 and share\"\n                      ReceiveState", printed.Replace("\r", ""));
		Assert.Contains("RewardLabel \"50\"", printed);
		Assert.Contains("Main.ShareToWX(0)", printed);
	}

	// The player file's black-shop goods show the main window's planet button; its window lists them, a buy of the
	// herbs (all three left) takes three times their 80 ingots and the code's notice says so, one beyond the player's
	// ingots shows the code's notice, and the herbs' row shows none left.
	[Fact]
	public void ThePlanetMarketListsTheRecordsGoodsAndBuys()
	{
		const string Goods = "P_ApplanetWnd/Anchors/PanelOptimise/gc/";
		string printed = Play("tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid1/ApplanetBtn", "wait 10", "show", "tap " + Goods + "Template_0/BtnBuy", "wait 2", "show",
			"tap " + Goods + "Template_1/BtnBuy", "wait 5", "show").Replace("\r", "");
		Assert.Contains("LblName \"[ffffff]Herb[-]\"", printed);
		Assert.Contains("LblDiscount \"Hot\"", printed);
		Assert.Contains("Content \"[FFFFFF]Bought![-]\"", printed);
		Assert.Contains("2\n                  Icon\n                  Label \"60\"", printed);
		Assert.Contains("Content \"[FFFFFF]Not enough ingots[-]\"", printed);
		Assert.Contains("LblName \"[ffffff]Herb[-]\"\n                LblRemainNum \"Left: 0\"", printed.Substring(printed.LastIndexOf("UI Root")));
	}

	// The tavern building (JiuGuan) opens the draw cards with its draws.
	[Fact]
	public void TheTavernBuildingOpensTheDrawCards()
	{
		string printed = Play("tap JiuGuan", "waitfor " + Card + "OnceBtn", "show");
		Assert.Contains("Label \"Hero draw\"", printed);
	}

	// The welfare window's VIP gifts tab shows its own panel only (no rank panel of a rank tab); its weekly switch lists
	// the weekly packs the player's VIP level shows (VipWeekRewardStruct): VIP 0's to buy, VIP 1's not yet. VIP 0's buy
	// takes its 100 ingots and shows its reward; none is left this week.
	[Fact]
	public void TheWelfareVipGiftsWeeklySwitchListsTheWeeklyPacks()
	{
		const string Welfare = "P_UIActivityWelfareWnd/Anchors/AnchorCenter/";
		string printed = Play("wait 100", "tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid1/ActivityBtn", "wait 30",
			"tap " + Welfare + "PagePanel/Grid/TabItem(Clone)#1", "wait 10", "tap " + Welfare + "Activity/Activity_VIPReward/Btn_Weekly", "wait 10", "show",
			"tap " + Welfare + "Activity/Activity_VIPReward/Container_Weekly/Panel_Weekly/gc/Template_0/btnBuy", "wait 10", "show");
		string bought = printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal));
		Assert.Contains("labelTip \"Left this week: 0\"", bought);
		Assert.Contains("Label \"200\"", bought);
		Assert.Contains("P_UIRewardShowView", bought);
		Assert.DoesNotContain("Activity_RankReward", printed);
		Assert.DoesNotContain("Container_Daily", printed);
		Assert.Contains("labelPackLabel \"VIP 0 weekly pack\"", printed);
		Assert.Contains("labelTip \"Left this week: 1\"", printed);
		Assert.Contains("labelTip \"Needs VIP 1\"", printed);
	}

	// The cornucopia's stage box of 10 draws previews its reward until reached; ten draws (180 ingots) reach it and its
	// claim shows the reward. The rank window lists the player with the record's score (the stand-in's cornucopia
	// rank), its rewards tab the normal rank rewards (RankRewardStruct 1001), and its rule the rule texts.
	[Fact]
	public void TheCornucopiasStageBoxRankAndRuleShowTheirContent()
	{
		const string Wnd = "P_UICornucopiaWnd/Anchors/", Rank = "P_UICornucopiaRankWnd/Anchors/";
		string printed = Play("waitfor P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/CornucopiaBtn", "tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/CornucopiaBtn",
			"waitfor " + Wnd + "Draw10BtnObj", "tap " + Wnd + "StageBoxs", "wait 10", "show", "tap P_UILevelReward/Anchors/AnchorCenter/P_UIPanel/CloseBtn", "wait 10",
			"tap " + Wnd + "Draw10BtnObj", "wait 150", "tap " + Wnd + "RewardShowMgr/MakeSureBtnObj", "wait 5", "tap " + Wnd + "StageBoxs", "wait 20", "show",
			"tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10", "tap " + Wnd + "RankBtnObj", "wait 20", "show",
			"tap " + Rank + "_tabContainerComponentRight/TabGrid/Tab1", "wait 20", "tap " + Rank + "RuleBtnObj", "wait 10", "show").Replace("\r", "");
		Assert.Contains("Label1 \"Reach\"\n              ReqLabel \"10\"", printed);
		Assert.Contains("CostNumLb \"180\"", printed);
		Assert.Contains("RequestReceiveCornucopiaStageReward(345) param_Cell_345_RequestReceiveCornucopiaStageReward=10", printed);
		Assert.Matches(@"P_UIRewardShowView[\s\S]*ItemCountLabel ""1000""\s+(SuiPian\s+)?ItemNameLabel ""\[ffffff\]Gold\[-\]""", printed);
		Assert.Contains("NameLb \"Hero01\"", printed);
		string last = printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal));
		Assert.Matches(@"RewardsGrid\s+P_UICommonItemHead\(Clone\)\(Clone\)\s+ItemRankBg\s+IconTexture\s+ItemCountLabel ""2000""", last);
		Assert.Contains("Label \"Cornucopia rules\"", last);
	}

	// Five minutes online (the record's online gift 2), the main window's online gift button claims it: the stand-in
	// gives its reward (1000 gold), which the reward window shows.
	[Fact]
	public void TheOnlineGiftsClaimShowsItsReward()
	{
		string printed = Play("wait 9050", "tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid1/OnLineRewardBtn", "wait 10", "show").Replace("\r", "");
		Assert.Contains("PlayerRequestReceiveOnlineReward(179)", printed);
		Assert.Matches(@"P_UIRewardShowView[\s\S]*ItemCountLabel ""1000""\s+(SuiPian\s+)?ItemNameLabel ""\[ffffff\]Gold\[-\]""", printed);
	}

	// The drawn hero's red packet, not claimed, passes the banner once in ten seconds and goes.
	[Fact]
	public void TheRedPacketBannerPassesOnceAndGoes()
	{
		string printed = Play(ToDrawCards("tap " + Card + "OnceBtn", "wait 280", "show", "wait 40", "show"));
		int later = printed.LastIndexOf("UI Root", System.StringComparison.Ordinal);
		Assert.Contains("P_RedPacketWnd", printed.Substring(0, later));
		Assert.DoesNotContain("P_RedPacketWnd", printed.Substring(later));
	}

	// A player with no charge (a row of the role's own file) who leaves Bandit Fort, entered with no stars by the
	// result window's Next after Forest Road, sees the first-charge pop-up over the level chapter.
	[Fact]
	public void AfterTheGuideLevelAPlayerWithNoChargeSeesTheFirstChargePopUp()
	{
		const string Fight = "tap P_BattleWnd/Anchors/AnchorTopLeft/TopLeftContainer/";
		Play("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "TotalChargeRMB 0\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30",
			"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/0/Icon", "wait 10", "tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn",
			"wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30", Fight + "AutoFightBtn", "wait 900",
			"tap P_UIBattleResultWnd/Anchors/AnchorBottomRight/Btns/nextBtn", "wait 60", Fight + "ExitBtn", "wait 20",
			"tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 200", "show");
		Assert.Contains("P_UILevelChapter", printed);
		Assert.Contains("P_UIFirstChargeWnd", printed);
	}

	// Next scrolls the cards: the page buttons hide while no card is centred and come back once the next one is (about
	// 50 frames); Pre then scrolls back the same way.
	[Fact]
	public void NextAndPrePageTheCards()
	{
		const string Bg = "P_DrawCardNew/Anchors/BG/";
		string printed = Play(ToDrawCards("tap " + Bg + "NextBtn", "wait 10", "show", "waitfor " + Bg + "PreBtn 90", "show", "wait 10", "tap " + Bg + "PreBtn", "wait 10", "show",
			"waitfor " + Bg + "NextBtn 90"));
		string[] screens = printed.Split("UI Root");
		Assert.DoesNotContain("NextBtn", screens[1]);
		Assert.Contains("NextBtn", screens[2]);
		Assert.DoesNotContain("PreBtn", screens[3]);
	}
}
