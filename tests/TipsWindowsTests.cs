using Xunit;

// The fight-power tips' other entries from the start (GameData.PlayFromFightPowerTips): each opens a window that raises
// a team's power, showing the player file through the shipped rows.
public class TipsWindowsTests
{
	const string Tips = "tap P_UIFormationWnd/Anchors/AnchorCenter/FightPowerTips/CenterEnterGrid/";

	// The honor entry opens the designation window on the record's designation (none yet) and the next, with the honor
	// points the next one needs, and the money bar its designation (7); the Growth tab lists the record's completed task, whose claim leaves the list as received
	// and shows its reward (its TaskStruct row's) in the reward window.
	[Fact]
	public void FightPowerTipsOpenTheHonorWindow()
	{
		const string Tasks = "P_UIHonorWnd/Anchors/AnchorCenter/TaskPanel/";
		string printed = GameData.PlayFromFightPowerTips(Tips + "8/Root/Icon", "wait 30", "tap " + Tasks + "tabContainerComponent/TabGrid/Tab2", "wait 5",
			"show", "tap " + Tasks + "DragPanel/gc/Template_0/RewardBtn", "wait 20", "show");
		Assert.Contains("NameLabel \"Squire\"", printed);
		Assert.Contains("SliderLabel \"0/100\"", printed);
		Assert.Contains("7\n                  Icon\n                  Label \"0\"", printed);
		Assert.Contains("TaskDescLabel \"Gather two heroes\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerReceiveTaskReward(111) arg0=201", printed);
		string screen = printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal));
		Assert.DoesNotContain("TaskDescLabel \"Gather two heroes\"", screen);
		Assert.Contains("ItemNameLabel \"[ffffff]Gold[-]\"", screen.Substring(screen.IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
		Assert.Contains("ItemCountLabel \"1000\"", screen);
	}

	const string Mental = "p_UIMentalWnd/Anchors/AnchorCenter/", Combine = "p_uimentalCombain/Anchors/AnchorCenter/";
	const string Package = "P_UIPackage/Anchors/", FenJie = "P_UITieJiangPuWnd/Anchors/AnchorCenter/FenJiePanel/", TiLian = "P_UITieJiangPuWnd/Anchors/AnchorCenter/TiLianPanel/";

	/// The screen printed by the last show of a run.
	static string Last(string printed)
	{
		return printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal));
	}

	// The bag opened from the chapter window has the bottom bar, whose Back returns to the chapter; a gift pouch's Open
	// all pays its ten rewards into the record (gold 5000 -> 10000, herbs 5 -> 25) and the emptied stack leaves the bag.
	[Fact]
	public void BagGoesBackAndAnOpenedPouchPaysIntoTheRecord()
	{
		string printed = GameData.PlayFromMainCity("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 30", "show",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap " + Package + "AnchorLeft/ItemList/Grid/Item2",
			"tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)#1", "wait 20", "show");
		string back = printed.Substring(0, printed.LastIndexOf("UI Root", System.StringComparison.Ordinal)), screen = Last(printed);
		Assert.DoesNotContain("P_UIPackage", back);
		Assert.Contains("P_UILevelChapter", back);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestOpenGiftItems(237) pPlayerID=3 nOpenType=10 nIndex=0", printed);
		Assert.Contains("ItemCountLabel \"25\"", screen);
		Assert.Contains("Label \"10000\"", screen);
		Assert.DoesNotContain("ItemCountLabel \"10\"", screen.Substring(0, screen.IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
	}

	// The robe's decompose takes it from the record and gives its returns, the preview's fresh robe, which the reward
	// window shows; the smithy's list is then empty, and its add button tells that there is nothing to add. The fresh robe,
	// worn from the servant window, opens its equipment window at strength 1.
	[Fact]
	public void SmithyDecomposeTakesTheRobeAndTheAddButtonTellsNothingIsLeft()
	{
		const string Robe = "tap P_UIServantNewWnd/Anchors/EquipPanel/EquipContainer/LeftEquipContainer/Equip2";
		string printed = GameData.PlayFromMainCity("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap " + Package + "AnchorLeft/Tabs/Tab1",
			"tap " + Package + "AnchorLeft/ItemList/Grid/Item1", "tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)", "wait 20",
			"tap " + FenJie + "FenJieBtn", "wait 60", "tap " + FenJie + "AddBtn", "wait 3", "show", "tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 20", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60", Robe, "wait 30",
			"tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/RightContainer/ScrollView/gc/Template_0/OpBtn", "wait 30", Robe, "wait 30", "show");
		string screen = printed.Split("UI Root")[1];
		Assert.Contains("CurrentAttrLabel \"Strength: Lv1/12\"", Last(printed));
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestEquipMelt(167) eqList=[1002] type=1", printed);
		Assert.DoesNotContain("NameLabel \"[00ff00]Cloth robe[-]\"", screen.Substring(0, screen.IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
		Assert.Contains("ItemNameLabel \"[00ff00]Cloth robe[-]\"", screen.Substring(screen.IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
		Assert.Contains("Content \"[FFFFFF]No more equipment to add.[-]\"", screen);
	}

	// Two robes with 130 upgrade exp each (the role's own file): the smithy's decompose preview sums their exp items,
	// 2 of 100 exp and 6 of 10 (each robe alone gives 1 and 3).
	[Fact]
	public void SmithyDecomposePreviewSumsTheExpItemsOfTwoPieces()
	{
		GameData.PlayFromMainCity("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "EquipPropertyList[1002] UpgradeExp=130\n" +
			"EquipPropertyList[1003] EquipID=1003 TemplateID=20002 StrengthLevel=1 StarLevel=0 EquipHero=0 UpgradeExp=130\n");
		string screen = Last(GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap " + Package + "AnchorLeft/Tabs/Tab1",
			"tap " + Package + "AnchorLeft/ItemList/Grid/Item1", "tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)", "wait 20",
			"tap " + FenJie + "AddBtn", "wait 3", "show"));
		Assert.Contains("ItemCountLabel \"6\"", screen);
		Assert.DoesNotContain("ItemCountLabel \"3\"", screen);
	}

	// The smithy's refine (a Lv2 book in the role's own file): refine with nothing chosen and a second add give their
	// notices; the refine takes the book and gives its returns, the book afresh and its level-up's 200 gold.
	[Fact]
	public void SmithyRefineTakesALevelTwoBook()
	{
		GameData.PlayFromMainCity("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "MentalBookPropertyList[3002] MentalID=3002 TemplateID=30001 StrengthLevel=2 EquipHero=0\n");
		string printed = GameData.PlayAgain("tap TieJiangPu", "waitfor P_UITieJiangPuWnd", "wait 5", "tap P_UITieJiangPuWnd/Anchors/AnchorCenter/TabContainer/TabGrid/Tab2", "wait 5",
			"tap " + TiLian + "FenJieBtn", "wait 3", "show", "tap " + TiLian + "AddBtn", "tap " + TiLian + "AddBtn", "wait 3", "show", "tap " + TiLian + "FenJieBtn", "wait 60", "show");
		string screen = Last(printed);
		Assert.Contains("Content \"[FFFFFF]Choose the mental books to refine first.[-]\"", printed);
		Assert.Contains("Content \"[FFFFFF]No more mental books to add.[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestMentalMelt(142) mentalIDs=[3002]", printed);
		Assert.Contains("ItemCountLabel \"200\"", screen.Substring(screen.IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
		Assert.Contains("Label \"5200\"", screen);
	}

	// The mental window (the tips' mental entry) shows the servant list, the eight slots and the swordsman's power; the
	// book worn in the first slot is levelled (its gold taken) and taken off; Rob tells its opening level.
	[Fact]
	public void MentalWindowWearsLevelsAndTakesOffABook()
	{
		const string Slot = "tap " + Mental + "MentalEquipPanel/LeftEquipContainer/Mental0";
		string printed = GameData.PlayFromFightPowerTips(Tips + "4/Root/Icon", "wait 30", "show", Slot, "wait 10",
			"tap p_uimentalSwitch/Anchors/AnchorCenter/MentalList/ScrollView/gc/Template_0/BtnZhuangbei", "wait 20", "show", Slot, "wait 20",
			"tap p_uimentalStrong/Anchors/MindPower/BtnStrong", "wait 20", "show", "tap p_uimentalStrong/Anchors/MindPower/AnchorRight/TakeOffBtn", "wait 20",
			"tap " + Mental + "Btn/BottomRight/Button_Rob", "wait 3", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("CombatLabel \"600\"", screens[1]);
		Assert.Contains("Template_2", screens[1]);
		Assert.Contains("Mental7", screens[1]);
		Assert.Contains("TipLabel \"Opens at Lv20\"", screens[1]);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestEquipMental(135) mentalType=0 petID=1001 mentalID=3001", printed);
		Assert.Contains("LevelLabel \"Lv.1\"", screens[2]);
		Assert.Contains("Level \"Lv2/7\"", screens[3]);
		Assert.Contains("Label \"4800\"", screens[3]);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestTakeOffMental(137) petID=1001 mentalID=3001", printed);
		Assert.DoesNotContain("AttributeLabel", screens[4]);
		Assert.Contains("Content \"[FFFFFF]Rob opens at team level 15.[-]\"", screens[4]);
	}

	// At team level 20 every level-up row is reached, so the worn book's level limit is its own maximum, 10.
	[Fact]
	public void MentalBookAtTheTopTeamLevelShowsItsMaxLevelAsTheLimit()
	{
		const string Slot = "tap " + Mental + "MentalEquipPanel/LeftEquipContainer/Mental0";
		string printed = GameData.PlayFromFightPowerTipsWith("Level 20\n", Tips + "4/Root/Icon", "wait 30", Slot, "wait 10",
			"tap p_uimentalSwitch/Anchors/AnchorCenter/MentalList/ScrollView/gc/Template_0/BtnZhuangbei", "wait 20", Slot, "wait 20", "show");
		Assert.Contains("Level \"Lv1/10\"", Last(printed));
	}

	// The record's book worn by the archer: the swordsman's empty first slot tells to combine one, and its tap opens the
	// book's gather ways, not the wear window with the archer's book.
	[Fact]
	public void MentalSlotWithTheBookWornElsewhereOpensItsGatherWays()
	{
		string printed = GameData.PlayFromFightPowerTipsWith("MentalBookPropertyList[3001] EquipHero=1002\nServantInPlayerPropertyList[1] HeroMentalBookList.Element0.MentalID=3001\n",
			Tips + "4/Root/Icon", "wait 30", "tap " + Mental + "MentalEquipPanel/LeftEquipContainer/Mental0", "wait 10", "show");
		string screen = Last(printed);
		Assert.Contains("TipLabel \"Combine one\"", screen);
		Assert.Contains("P_UIItemTrackWnd", screen);
		Assert.DoesNotContain("p_uimentalSwitch", screen);
	}

	// Six green books (five more in the role's own file, and a seventh) combine into a blue one for the rank's 2000 gold;
	// the transition tab changes the green book left for 50 ingots, and its next change costs 100.
	[Fact]
	public void MentalCombineMakesABookOfTheNextRankAndTransitionChangesOne()
	{
		string rows = "";
		for (int i = 2; i <= 7; ++i) rows += "MentalBookPropertyList[300" + i + "] MentalID=300" + i + " TemplateID=30003 StrengthLevel=1 EquipHero=0\n";
		string printed = GameData.PlayFromFightPowerTipsWith(rows, Tips + "4/Root/Icon", "wait 30", "tap " + Mental + "Btn/BottomRight/Button_Combine", "wait 20",
			"tap " + Combine + "P_TabContainer/TabGrid/Tab1", "wait 5", "tap " + Combine + "Widget_Right/Container_Combine/BtnOnekeyAdd", "wait 3",
			"tap " + Combine + "Widget_Right/Container_Combine/BtnCombine", "wait 60", "show", "tap " + Combine + "Widget_Right/StateTabContainer/TabGrid/Tab1", "wait 5",
			"tap " + Combine + "MindPower/ScrollView/gc/Template_0", "wait 3", "tap " + Combine + "Widget_Right/Container_Transition/BtnTransition", "wait 60", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestComposeMental(139)", printed);
		Assert.Contains("Iron Body Sutra[-]\"", screens[1].Substring(screens[1].IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
		Assert.Contains("Label \"3000\"", screens[1]);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestMentalChange(145)", printed);
		Assert.Contains("Label \"250\"", screens[2]);
		Assert.Contains("Label_Cost \"100\"", screens[2]);
	}
}
