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
	const string Vip = "tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/VipContainer", TopUp = "tap P_UIVIPWnd/Anchors/AnchorCenter/Btn_TopUp";
	const string Ingots = "2\n                  Icon\n                  Label \"";  // the money bar's ingots

	static string Play(params string[] steps) { return GameData.PlayFromMainCity(steps); }

	/// <summary>The first screen shown after the printed line holding the marker.</summary>
	static string ScreenAfter(string printed, string marker)
	{
		int start = printed.IndexOf("UI Root", printed.IndexOf(marker, StringComparison.Ordinal), StringComparison.Ordinal);
		int end = printed.IndexOf("UI Root", start + 1, StringComparison.Ordinal);
		return end < 0 ? printed.Substring(start) : printed.Substring(start, end - start);
	}

	// The activity button asks for the opening-rank data, whose answer opens the welfare window; its single-charge tab
	// asks for the activity's config and lists it with the player's record (SingleChargeRewardList): charge 32 has a
	// claim waiting, charge 33 none; the claim marks it claimed (the row offers to charge again) and the reward window
	// shows the charge's reward. The VIP gifts tab (the second tab) shows the daily
	// pack of the player's VIP level and the next level's with what is still to top up; its claim shows the
	// reward once the record has it. The cards tab (the third) offers the month card for its price and the bought
	// lifetime card's daily ingots, whose claim shows them. Back, VIP, top up: the recharge window lists the
	// charges of the player's record, and the lifetime card, already bought, shows the code's notice, not a charge.
	[Fact]
	public void WelfareShowsTheSingleChargeRecordAndRechargeListsTheCharges()
	{
		const string Welfare = "P_UIActivityWelfareWnd/Anchors/AnchorCenter/";
		string printed = Play("wait 100", "tap " + Main + "ActivityBtn", "waitfor " + Rows + "Template_1/i_btnRecharge", "show", "tap " + Rows + "Template_0/i_btnGetReward", "wait 30", "show",
			"tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10",			"tap " + Welfare + "PagePanel/Grid/TabItem(Clone)#1", "wait 10", "show", "tap " + Welfare + "Activity/Activity_VIPReward/Container_Daily/Panel_Daily/gc/Template_0/btnCollect", "wait 20", "show",
			"tap " + Welfare + "PagePanel/Grid/TabItem(Clone)#2", "wait 10", "show", "tap " + Welfare + "Activity/Activity_MonthCard/LifeCard/GetRewardBtn", "wait 20", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/VipContainer", "wait 10",
			"tap P_UIVIPWnd/Anchors/AnchorCenter/Btn_TopUp", "wait 10", "show", "tap " + Charges + "Template_0", "wait 5", "show");
		Assert.Contains("i_labTitle \"Charge 60 ingots once\"", printed);
		Assert.Contains("i_labProgress \"Claimable 1, still open 1\"", printed);
		Assert.Contains("i_labProgress \"Claimable 0, still open 1\"", printed);
		Assert.Contains("PlayerRequestSingleChargeReward(282) sID=32", printed);
		string claimed = ScreenAfter(printed, "PlayerRequestSingleChargeReward(282)");
		string row = claimed.Substring(claimed.IndexOf("Template_0", StringComparison.Ordinal), claimed.IndexOf("Template_1", StringComparison.Ordinal) - claimed.IndexOf("Template_0", StringComparison.Ordinal));
		Assert.Contains("i_btnRecharge", row);
		Assert.DoesNotContain("i_btnGetReward", row);
		Assert.Contains("ItemCountLabel \"10000\"", claimed.Substring(claimed.IndexOf("P_UIRewardShowView", StringComparison.Ordinal)));
		Assert.Contains("labelNextLevelTip \"Top up 20 more ingots to unlock\"", printed);
		Assert.Contains("ItemNameLabel \"[ffffff]Gold[-]\"", printed);
		Assert.Contains("DesLabel \"Gives 100 ingots a day\"", printed);
		Assert.Contains("CostTitleLb \"NT$ 150\"", printed);
		Assert.Contains("ItemNameLabel \"[ffffff]Ingot[-]\"", printed);
		Assert.Contains("_nameLabel \"60 ingots\"", printed);
		Assert.Contains("_desLabel \"60 ingots and 60 more the first time\"", printed);
		Assert.Contains("Content \"[FFFFFF]The lifetime card is already bought.[-]\"", printed);
	}

	// The first-charge window shows the first-recharge reward; its claim marks it collected: the window closes, its
	// main button goes and the reward window shows the reward. The tasks window (from the level chapter) lists the
	// main-line task of the player's record and the achievements at their first opening; the achievement claim shows
	// its 50 ingots and is marked claimed, so a second tap sends nothing.
	[Fact]
	public void FirstChargeAndTasksShowTheRecordAndTheirClaimsAreMarked()
	{
		string printed = Play("tap " + Main + "FirstChargeBtn", "wait 10", "show", "tap P_UIFirstChargeWnd/Anchors/Btn_GetReward", "wait 30", "show",
			"tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10", "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/TaskBtn", "wait 10", "tap P_UITasksWnd/Anchors/AnchorCenter/Board/P_TabContainer/TabGrid/Tab1",
			"wait 5", "show", "tap P_UITasksWnd/Anchors/AnchorCenter/Board/P_TabContainer/TabGrid/Tab2", "wait 5", "show",
			"tap P_UITasksWnd/Anchors/AnchorCenter/Board/ProgressTab", "wait 30", "show", "tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10",
			"tap P_UITasksWnd/Anchors/AnchorCenter/Board/ProgressTab", "wait 30");
		Assert.Contains("ItemCountLabel \"20000\"", printed);
		Assert.Contains("PlayerRequestFirstRechargeReward(267)", printed);
		string claimed = ScreenAfter(printed, "PlayerRequestFirstRechargeReward(267)");
		Assert.DoesNotContain("P_UIFirstChargeWnd", claimed);
		Assert.DoesNotContain("FirstChargeBtn", claimed);
		Assert.Contains("ItemNameLabel \"[ffffff]Ingot[-]\"", claimed.Substring(claimed.IndexOf("P_UIRewardShowView", StringComparison.Ordinal)));
		Assert.Contains("NameLabel \"Reach level 10\"", printed);
		Assert.Equal(1, printed.Split("GameServer: PlayerCellInvoker.PlayerReceiveAchieveTask(112)").Length - 1);
		string achieved = ScreenAfter(printed, "PlayerReceiveAchieveTask(112)");
		Assert.Contains("ItemCountLabel \"50\"", achieved.Substring(achieved.IndexOf("P_UIRewardShowView", StringComparison.Ordinal)));
		Assert.Contains("NameLabel \"Gather two heroes\"", printed);
	}

	// The seven-day window lists the day's targets of the player's record; a target's go opens the draw cards, whose
	// store button opens the hero store with its goods (one too dear for the player's ingots); a buy marks the row
	// bought, its 50 ingots leave and its two gift pouches arrive in the bag (10 held, from the level chapter).
	[Fact]
	public void SevenDaysGoReachesTheDrawCardsWhoseHeroStoreSells()
	{
		const string Store = "P_ArenaStore/Anchors/Board/PanelOptimise/gc/";
		string printed = Play("tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10", "show",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template_0/BtnGet", "wait 10", "tap P_DrawCardNew/Anchors/StoreBtn", "wait 10",
			"wait 10", "show", "tap " + Store + "Template_0/BtnBuy", "wait 10", "tap P_BuyStoreItem/Anchors/Board/Buy", "wait 30", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "show").Replace("\r", "");
		Assert.Contains("LblProgressDesc \"Draw one hero card\"", printed);
		Assert.Contains("LblProgress \"5/5\"", printed);
		Assert.Contains("Gift pouch[-]\"", printed);
		Assert.Contains("Price \"500\"", printed);
		Assert.Matches("TimeLabel \"(Refreshes at )?6:00\"", printed); // before 6:00 the code shows the time alone
		Assert.Contains("Gift pouch[-]\"\n                  State", printed);
		Assert.Contains(Ingots + "250\"", printed);
		Assert.Contains("Item2\n                  ItemRankBg\n                  IconTexture\n                  ItemCountLabel \"12\"", printed);
	}

	// The cornucopia button shows once the stand-in answers the cornucopia's time; its window previews the pool's
	// drops, a draw shows the pool's first drop (5000 gold) for its 20 ingots, and the rank window opens with its tabs.
	// The daily recharge window lists its levels from the stand-in's answer, the compensation's claim is marked taken
	// (its window closes, its main button goes) and shows its reward, and the festival window lists its exchanges; an
	// exchange is counted on its row. The login gift's claim shows its gold in the reward window and its row turns to
	// the paid claim.
	[Fact]
	public void CornucopiaDailyRechargeFestivalAndCompensationFromTheMainButtons()
	{
		const string Grid2 = "P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/";
		string printed = Play("waitfor " + Grid2 + "CornucopiaBtn", "tap " + Grid2 + "CornucopiaBtn", "waitfor P_UICornucopiaWnd/Anchors/Draw1BtnObj", "wait 5", "show",
			"tap P_UICornucopiaWnd/Anchors/Draw1BtnObj", "wait 90", "show", "tap P_UICornucopiaWnd/Anchors/RewardShowMgr/MakeSureBtnObj", "wait 5",
			"tap P_UICornucopiaWnd/Anchors/RankBtnObj", "wait 10", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"tap " + Grid2 + "AccumulateChargeBtn", "wait 10", "show", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"tap " + Grid2 + "CompensateRewardBtn", "wait 10", "tap P_EncourageRewardWnd/Anchors/GetRewardBtnObj", "wait 30", "show",
			"tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10", "tap " + Grid2 + "FestivalBtn", "wait 10", "show",
			"tap P_UIActivityFestivalWnd/Anchors/DragPanel/gc/Template_0/ExchangeBtn", "wait 30", "show", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"tap " + Grid2 + "LoginCompensateBtn", "wait 10", "tap P_UILoginCompensateWnd/Anchors/AnchorCenter/Panel/gc/Template_0/BtnGet", "wait 10", "show").Replace("\r", "");
		string login = printed.Substring(printed.LastIndexOf("UI Root"));
		Assert.Contains("P_UIRewardShowView", login);
		Assert.Contains("ItemNameLabel \"[ffffff]Gold[-]\"", login);
		Assert.Contains("BtnGetAgain", login);
		Assert.Contains("ItemCountLabel \"20000\"", printed);
		Assert.Contains("SingleRowRewardGride\n              P_UICommonItemHead(Clone)(Clone)\n                ItemRankBg\n                IconTexture\n                ItemCountLabel \"5000\"", printed);
		Assert.Contains(Ingots + "280\"", printed);
		Assert.Contains("Label \"Elite rank\"", printed);
		Assert.Contains("Label \"Recharge 150 today\"", printed);
		Assert.Contains("TipLabel \"Exchanged 0/5\"", printed);
		Assert.Contains("PlayerRequestCompensateReward(191)", printed);
		string claimed = ScreenAfter(printed, "PlayerRequestCompensateReward(191)");
		Assert.DoesNotContain("P_EncourageRewardWnd", claimed);
		Assert.DoesNotContain("CompensateRewardBtn", claimed);
		Assert.Contains("ItemCountLabel \"2000\"", claimed.Substring(claimed.IndexOf("P_UIRewardShowView", StringComparison.Ordinal)));
		Assert.Contains("TipLabel \"Exchanged 1/5\"", printed);
	}

	// The month sign-in's back and the seven-day sign-in's bottom bar back return to the main window. The discount store's button shows while the stand-in's store period runs: its window lists the player's offers
	// (price, discount); the dear one gets the code's notice and a buy marks its row bought for its 100 ingots. The level gift's button
	// shows once the stand-in's gift config meets the player's record: its window has the level's tab. The online
	// gift counts from the role's first entry: its button opens the window with the reward, not a claim.
	[Fact]
	public void DiscountStoreLevelGiftAndOnlineGiftFromTheMainButtons()
	{
		const string Grid2 = "P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/";
		const string Offers = "P_UIDiscountStoreActivityWnd/Anchors/DiscountPanel/gc/";
		string printed = Play("tap " + Main + "QianDaoBtn", "wait 10", "tap P_UIMonthSigninWnd/Anchors/BackBtn", "wait 10",
			"tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/HuoDongBtn", "wait 10", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10",
			"waitfor " + Grid2 + "ActivityDiscountStoreBtn 100", "tap " + Grid2 + "ActivityDiscountStoreBtn", "wait 10", "show",
			"tap " + Offers + "Template_1/BuyBtn", "wait 5", "show", "tap " + Offers + "Template_0/BuyBtn", "wait 10", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap " + Grid2 + "TimeLimitRechargeBtn", "wait 20", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "tap " + Main + "OnLineRewardBtn", "wait 10", "show").Replace("\r", "");
		Assert.Contains("DiscountLb \"5% off\"", printed);
		Assert.Contains("newCostLb \"8000\"", printed);
		Assert.Contains("Content \"[FFFFFF]Not enough diamonds[-]\"", printed);
		Assert.Contains("newCostLb \"100\"\n                AlreadlySprite", printed);
		Assert.Contains(Ingots + "200\"", printed);
		Assert.Contains("labelName \"Level 10 gift\"", printed);
		Assert.Contains("P_OnlineRewardWnd", printed);
		Assert.Contains("ItemCountLabel \"1000\"", printed);
		Assert.DoesNotContain("PlayerRequestReceiveOnlineReward", printed);
	}

	// A record with no online gift in progress (NowOnlineID 0): the main button counts toward the gift the window shows
	// (the table's second row, 5 minutes), and the window opens with that countdown on its claim button.
	[Fact]
	public void OnlineGiftWithNoneInProgressCountsTowardTheShownGift()
	{
		GameData.PlayFromMainCity("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "NowOnlineID 0\n");
		string printed = GameData.PlayAgain("show", "tap " + Main + "OnLineRewardBtn", "wait 10", "show").Replace("\r", "");
		Assert.Contains("Label \"Online gift in\n0", printed);
		Assert.Contains("P_OnlineRewardWnd", printed);
		Assert.Contains("LblBtnGet \"0", printed);
	}

	// The lucky wheel opens at level 15 (LevelLimit row 36), above the player file's 12: the role's own file in the run
	// folder (applied after the player file) raises it, and the stored guest logs in again past the bind tip. The
	// wheel's button shows with the stand-in's config; its window shows the config's prices and spend tiers, the
	// record's wheel row and the player's place in the score rank from the stand-in's answer, and a spin
	// without turns opens the buy panel for the missing turn; its buy reaches the server, takes its 20 ingots and the
	// record's turn shows. The face holds the six prizes; a spin stops on the first prize and shows the score gained
	// (10) and the turns left, the rank panel shows the reward of rank 1, and the rule lists its texts.
	[Fact]
	public void LuckyWheelAtLevel15ShowsItsConfigAndASpinWithoutTurnsOffersToBuy()
	{
		const string Wheel = "P_UIActivityTurntableWnd/Anchors/";
		Play("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "Level 15\n");
		string printed = GameData.PlayAgain("waitfor P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/TurntableBtn 100", "tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/TurntableBtn",
			"wait 20", "show", "tap " + Wheel + "Btns/Turntable1BtnObj", "wait 10", "show", "tap " + Wheel + "BuyTurntableTimesDetail/BuyBtn", "wait 20", "show",
			"tap " + Wheel + "Btns/Turntable1BtnObj", "wait 200", "tap " + Wheel + "RankRewardBtnObj", "wait 20", "tap " + Wheel + "TheRuleBtnObj", "wait 10", "show");
		string spun = printed.Substring(printed.LastIndexOf("UI Root", StringComparison.Ordinal));
		Assert.Contains("TodayCostCashType2TimesLb \"Spins: +5\"", printed);
		Assert.Contains("MyTotalCostLb \"60\"", printed);
		Assert.Contains("MyRankLb \"1\"", printed);
		Assert.Contains("UnitPriceLb \"20\"", printed);
		Assert.Contains("BuyTimesLb \"1\"", printed);
		Assert.Contains("PlayerRequestBuyTurnTimes(279) actionGUID=1", printed);
		Assert.Contains("RemainTimesLb \"Spins left: 1\"", printed);
		Assert.Contains(Ingots + "280\"", printed);
		Assert.Matches(@"Pos5\s+P_UICommonItemHead\(Clone\)\(Clone\)\s+ItemRankBg\s+IconTexture\s+ItemCountLabel ""20000""", spun);
		Assert.Contains("Label \"+10 (1) 0\"", spun);
		Assert.Matches(@"myRewardGrid\s+P_UICommonItemHead", spun);
		Assert.Contains("Label \"Lucky wheel rules\"", spun);
	}

	// The discount store's general welfare tab lists the purchase steps (RechargeTotalBuyRewardStruct) against the
	// server's purchase count (3): the step of 2 is claimed (the record marks it, its 1000 gold show), the step of 5 is
	// not reached.
	[Fact]
	public void DiscountStoreWelfareTabClaimsAReachedStep()
	{
		const string Wnd = "P_UIDiscountStoreActivityWnd/Anchors/";
		string printed = Play("waitfor P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/ActivityDiscountStoreBtn 100", "tap P_UIMain/Anchors/AnchorTopRight/TweenRoot/Grid2/ActivityDiscountStoreBtn",
			"wait 10", "tap " + Wnd + "Tabs/Tab2", "wait 10", "show", "tap " + Wnd + "GeneralWelfarePanel/gc/Template_0/GetBtn", "wait 20", "show");
		Assert.Contains("titleLb \"5 players bought\"", printed);
		Assert.Contains("Label \"Not reached\"", printed);
		Assert.Contains("PlayerRequestReceiveRechargeShopReward(194) id=2", printed);
		Assert.Contains("Label \"Claimed\"", printed);
		Assert.Contains("ItemCountLabel \"1000\"", ScreenAfter(printed, "PlayerRequestReceiveRechargeShopReward(194)"));
	}

	// The charges name the ingot (item 2): each row's icon shows its item; with no channel SDK a tap on 60 and on 300
	// ingots throws nothing and sends nothing.
	[Fact]
	public void ChargesShowTheIngotAndWithoutSdkSendNothing()
	{
		var errors = new StringWriter(); TextWriter console = Console.Error; Console.SetError(errors);
		string printed = Play(Vip, "wait 10", TopUp, "wait 10", "tap " + Charges + "Template_1", "wait 5", "tap " + Charges + "Template_2", "wait 5", "show");
		Console.SetError(console);
		Assert.Contains("_nameLabel \"300 ingots\"", printed);
		Assert.Equal(3, printed.Split("P_UICommonItemHead(Clone)(Clone)\n                  ItemRankBg\n                  IconTexture").Length - 1);
		Assert.DoesNotContain("GameServer:", printed);
		Assert.DoesNotContain("Exception", errors.ToString());
	}

	// A refusal notice (the lifetime card, already bought) is still on screen 20 frames after it shows and gone after
	// its 1.5 s (45 frames).
	[Fact]
	public void RefusalNoticeStaysOneAndAHalfSeconds()
	{
		string printed = Play(Vip, "wait 10", TopUp, "wait 10", "tap " + Charges + "Template_0", "wait 20", "show", "wait 30", "show");
		int later = printed.LastIndexOf("UI Root", StringComparison.Ordinal);
		Assert.Contains("Content \"[FFFFFF]The lifetime card is already bought.[-]\"", printed.Substring(0, later));
		Assert.DoesNotContain("P_TouchNoticeWnd", printed.Substring(later));
	}

	// The tower's store opens on its craft tab with the record's goods and the other stores' tabs; its buy takes the
	// exp pills' 1000 gold; the market tab's buy takes the herbs' 200 ingots, and its restock (20 ingots, confirmed)
	// deals the rows' next goods.
	[Fact]
	public void TheTowerStoreHasTheStoresTabsAndTheMarketBuysAndRestocks()
	{
		const string Store = "P_ArenaStore/Anchors/Board/";
		string printed = Play("tap ShiLian", "wait 10", "tap P_UITowerEntranceWnd/Anchors/AnchorBottomLeft/StoreBtn", "wait 20", "show",
			"tap " + Store + "PanelOptimise/gc/Template_0/BtnBuy", "wait 10", "tap P_BuyStoreItem/Anchors/Board/Buy", "wait 30",
			"tap P_ArenaStore/Anchors/P_TabContainer/TabGrid/Tab1", "wait 10", "tap " + Store + "PanelOptimise/gc/Template_0/BtnBuy", "wait 10",
			"tap P_BuyStoreItem/Anchors/Board/Buy", "wait 30", "show", "tap " + Store + "RefreshBtn", "wait 5", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 30", "show");
		Assert.Contains("LabelTitle \"Craft store\"", printed);
		Assert.Contains("Price \"1000\"", printed);
		Assert.Contains("Label \"Round store\"", printed);
		Assert.Contains("BuyNormalShopItem(123) arg0=1", printed);
		Assert.Contains(Ingots + "100\"", printed);
		Assert.Contains("Label \"4000\"", ScreenAfter(printed, "BuyNormalShopItem(123)"));
		string restocked = ScreenAfter(printed, "RefreshNormalShop(114)");
		Assert.Contains("Gift pouch[-]\"", restocked);
		Assert.Contains(Ingots + "80\"", restocked);
	}

	// With 1000 ingots (a row of the role's own file) the hero store's restock takes its 500 and deals the rows' next
	// goods; a second restock is past VIP 0's one and opens the VIP tip.
	[Fact]
	public void TheHeroStoreRestocksForItsIngots()
	{
		Play("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "YuanBao 1000\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template_0/BtnGet", "wait 10", "tap P_DrawCardNew/Anchors/StoreBtn", "wait 20",
			"tap P_ArenaStore/Anchors/Board/RefreshBtn", "wait 5", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 30", "show",
			"tap P_ArenaStore/Anchors/Board/RefreshBtn", "wait 5", "show");
		string restocked = ScreenAfter(printed, "RefreshHeroShop(119)");
		Assert.Contains("Price \"40\"", restocked);
		Assert.Contains(Ingots + "500\"", restocked);
		Assert.Contains("VipLabelDes \"Reach VIP 1\"", printed.Substring(printed.LastIndexOf("UI Root")));
	}

	// Seven days: a done target's claim gives its 1000 gold (the reward window) and shows it received; the Day 2 tab
	// switches to that day's target, the Day 3 tab (no target of the record) tells it is not reached.
	[Fact]
	public void SevenDaysClaimsATargetAndItsDayTabsSwitch()
	{
		const string Wnd = "P_SevenDaysActivityWnd/";
		string printed = Play("tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap " + Wnd + "RightComp/SevenTargetComp/PanelOptimise/gc/Template_1/BtnGet", "wait 20", "show", "tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10",
			"tap " + Wnd + "PanelOptimise/gc/Template_1", "wait 5", "show", "tap " + Wnd + "PanelOptimise/gc/Template_2", "wait 5", "show").Replace("\r", "");
		string claimed = ScreenAfter(printed, "PlayerRequestTargetReward(175) id=102");
		Assert.Contains("LblBtnGet \"Claim\"\n                  Bg\n                  ReceiveState", claimed);
		Assert.Contains("ItemCountLabel \"1000\"", claimed.Substring(claimed.IndexOf("P_UIRewardShowView", StringComparison.Ordinal)));
		Assert.Contains("LblProgressDesc \"Clear any ten stages\"", printed);
		Assert.Contains("Content \"[FFFFFF]Not reached yet[-]\"", printed.Substring(printed.LastIndexOf("UI Root")));
	}
}
