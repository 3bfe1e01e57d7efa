using System;
using System.IO;
using System.Reflection;
using Xunit;

// Bag, smithy and servants from the start: a guest enters the main city, opens the level chapter window and from there
// the bag or the servants, which show the stand-in's player file through the shipped rows.
public class ServantsTests
{
	const string Package = "P_UIPackage/Anchors/";
	const string Servant = "P_UIServantNewWnd/Anchors/";
	const string Smithy = "P_UITieJiangPuWnd/Anchors/AnchorCenter/FenJiePanel/";
	const string Formation = "P_UIFormationWnd/Anchors/";

	/// <summary>From a fresh run folder to the level chapter window, then the steps; returns what they and the game
	/// server printed.</summary>
	static string Play(params string[] steps)
	{
		var all = new System.Collections.Generic.List<string> { "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10" };
		all.AddRange(steps);
		return GameData.PlayFromMainCity(all.ToArray());
	}

	// The bag lists the player file's items; a herb's info, its whole stack sold, reaches the server: the herb leaves the
	// bag (its info panel with it) and its price arrives as gold (the money bar of the smithy, opened from the robe,
	// shows it); the worn iron sword's decompose button shows the code's notice instead of opening the smithy.
	[Fact]
	public void BagSellsAnItemAndWillNotDecomposeWornEquipment()
	{
		const string Add = "tap " + Package + "AnchorCenter/SalePanel/Buttons/AddBtn", Info = "tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)";
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap " + Package + "AnchorLeft/ItemList/Grid/Item0", "show",
			Info, Add, Add, Add, Add,
			"tap " + Package + "AnchorCenter/SalePanel/Buttons/SaleBtn", "wait 5", "show", "tap " + Package + "AnchorLeft/Tabs/Tab1", "tap " + Package + "AnchorLeft/ItemList/Grid/Item0",
			Info, "wait 5", "show", "tap " + Package + "AnchorLeft/ItemList/Grid/Item1", Info, "wait 20", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("ItemCountLabel \"10\"", screens[1]);
		Assert.Contains("DescLabel \"Restores a little strength.\"", screens[1]);
		Assert.Contains("GameServer: PlayerCellInvoker.SaleItem(65) itemID=1 num=5", printed);
		Assert.Contains("Item3", screens[2]);
		Assert.DoesNotContain("Item4", screens[2]);
		Assert.DoesNotContain("Owned: 5", screens[2]);
		Assert.Contains("Content \"[FFFFFF]Take the equipment off before decomposing it.[-]\"", screens[3]);
		Assert.Contains("Label \"5050\"", screens[4]);
	}

	// The servant window shows the first hero of the record, whose rank-up (herbs enough, level reached) reaches the
	// server; the archer chosen in the list has no shards, so the star button opens the shards' gather ways; the master
	// button shows the equipment master's tiers.
	[Fact]
	public void ServantsListTheHeroesAndShortShardsOpenTheirGatherWays()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60", "show",
			"tap " + Servant + "InfoPanel/InfoContainer/RankContainer/RankBtn", "wait 5", "tap " + Servant + "HeadListPanel/gc/1002", "wait 10", "tap " + Servant + "InfoPanel/InfoContainer/StarBar/AddBtn", "wait 5", "show",
			"tap " + Servant + "EquipMasterBtn", "wait 20", "show");
		Assert.Contains("NameLabel \"[00ff00]Swordsman[-]\"", printed);
		Assert.Contains("SliderLabel \"20/20\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.LevelUpServantRank(66) configID=1001", printed);
		Assert.Contains("LevelLabel \"Lv10\"", printed);
		Assert.Contains("DescLabel \"Shards: 0/20 to the next star\"", printed);
		Assert.Contains("NameLabel \"Bandit Fort\"", printed);
		Assert.Contains("TipLabel \"Strengthen all equipment to raise the master level\"", printed);
	}

	// The robe's decompose button in the bag opens the smithy on it; taken off the list, decompose shows the code's
	// notice; chosen again, the decompose reaches the server.
	[Fact]
	public void SmithyDecomposesTheRobeTheBagSentIt()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap " + Package + "AnchorLeft/Tabs/Tab1",
			"tap " + Package + "AnchorLeft/ItemList/Grid/Item1", "tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)", "wait 20", "show",
			"tap " + Smithy + "Container/ScrollView/gc/Template_0/SelectBtn", "tap " + Smithy + "FenJieBtn", "wait 3", "show",
			"tap " + Smithy + "Container/ScrollView/gc/Template_0/SelectBtn", "tap " + Smithy + "FenJieBtn", "wait 5");
		Assert.Contains("TitleLabel \"Smithy\"", printed);
		Assert.Contains("NameLabel \"[00ff00]Cloth robe[-]\"", printed);
		Assert.Contains("Content \"[FFFFFF]Choose the equipment to decompose first.[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestEquipMelt(167) eqList=[1002] type=1", printed);
	}

	// The first level's formation holds the record's two servants; without the lead the fight button shows the
	// code's notice; with him back the places are saved on the server before the fight.
	[Fact]
	public void FormationNeedsALeadAndSavesThePlaces()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/0/Icon", "wait 10",
			"tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 30", "show", "tap " + Formation + "AnchorBottom/HeadPanel/Grid/1001", "wait 5",
			"tap " + Formation + "AnchorBottomRight/FightBtn", "wait 5", "show", "tap " + Formation + "AnchorBottom/HeadPanel/Grid/1001", "wait 5",
			"tap " + Formation + "AnchorBottomRight/FightBtn", "wait 10");
		Assert.Contains("NameLabel \"[00ff00]Archer[-]\"", printed);
		Assert.Contains("Content \"[FFFFFF]The first place needs a servant.[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.ModSpaceServantList(55) spaceId=1 heroIds=[1001, 1002, 0, 0, 0]", printed);
	}

	// A saved line-up whose first place is empty (the archer alone, in the second) opens the first level's formation
	// over the level info, with him in his place and the team's power, and no bond panel.
	[Fact]
	public void FormationOpensOnALineUpWithTheFirstPlaceEmpty()
	{
		GameData.PlayFromMainCity("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "SpaceServantPropertyList[1] Servants.Element0=0\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10",
			"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/0/Icon", "wait 10",
			"tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 30", "show");
		Assert.Contains("NameLabel \"[00ff00]Archer[-]\"", printed);
		Assert.Contains("CombatLabel \"500\"", printed);
		Assert.DoesNotContain("YuanFenContainer", printed);
		Assert.DoesNotContain("NameLabel \"Forest Road\"", printed);
	}

	// The iron sword's slot opens the equipment window on it, whose strengthen (twice) reaches the server and comes back
	// as the record's next strength level; the suit tab shows the hero's set and its bonuses; the fate tab the hero's fate rows;
	// the develop button without develop pills shows the code's notice; the sword taken off reaches the server.
	[Fact]
	public void EquipmentWindowStrengthensAndTakesOffTheSwordAndDevelopWantsPills()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60", "tap " + Servant + "TabContainer/TabGrid/Tab4", "wait 10", "show",
			"tap " + Servant + "TabContainer/TabGrid/Tab2", "wait 10", "show", "tap " + Servant + "TabContainer/TabGrid/Tab3", "wait 10",
			"tap " + Servant + "DevelopPanel/DevelopBtn", "wait 5", "show", "tap " + Servant + "TabContainer/TabGrid/Tab0", "wait 10",
			"tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30",
			"tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/EquipStrengPanel/StrengBtn", "wait 30",
			"tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/EquipStrengPanel/StrengBtn", "wait 30", "show",
			"tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/TakeOffBtn", "wait 30");
		Assert.Contains("NameLabel \"Wanderer set\"", printed);
		Assert.Contains("NameLabel \"Sworn brothers\"", printed);
		Assert.Contains("Content \"[FFFFFF]Not enough develop pills[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestStrengthEquip(162) equipPos=0 uid=1001", printed);
		Assert.Contains("CurrentAttrLabel \"Strength: Lv4/12\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestTakeOffEquip(161) petID=1001 mentalID=1001", printed);
	}

	// The sword's strengthen shows each level's gain (EquipStruct's growth in hundredths of PercentDenominator): Attack 25 -> 30
	// at Lv2, and after the strengthen the sword's attack is 30.
	[Fact]
	public void EquipmentWindowStrengthenShowsTheGain()
	{
		const string Equip = "P_UIServantEquipMainWnd/Anchors/AnchorCenter/";
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60",
			"tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30", "show", "tap " + Equip + "EquipStrengPanel/StrengBtn", "wait 30", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("CurrentAttrLabel \"Attack: 25\"", screens[1]);
		Assert.Contains("NextAttrLabel \"-> 30\"", screens[1]);
		Assert.Contains("AttrValueLabel \"30\"", screens[2]);
		Assert.Contains("NextAttrLabel \"-> 35\"", screens[2]);
	}

	// The sword's auto strengthen sends its one request (mode 1), answered as one strengthen: the sword goes from Lv2 to Lv3.
	[Fact]
	public void AutoStrengthenSendsOneRequest()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60", "tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30",
			"tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/EquipStrengPanel/AutoStrengBtn", "wait 30", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestStrengthEquip(162) equipPos=1 uid=1001", printed);
		Assert.DoesNotContain("equipPos=0", printed);
		Assert.Contains("CurrentAttrLabel \"Strength: Lv3/12\"", printed);
	}

	// The empty robe slot offers the robe in the recommend window; wearing it reaches the server, which sets the robe's
	// entry whole naming the swordsman as its wearer, on which the recommend window closes and the slot shows the robe;
	// the robe's slot then opens the equipment window on it, with its info and strengthen.
	[Fact]
	public void RecommendWindowPutsTheRobeOn()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60",
			"tap " + Servant + "EquipPanel/EquipContainer/LeftEquipContainer/Equip2", "wait 30",
			"tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/RightContainer/ScrollView/gc/Template_0/OpBtn", "wait 30", "show",
			"tap " + Servant + "EquipPanel/EquipContainer/LeftEquipContainer/Equip2", "wait 30", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestTakeOnEquip(158) petID=1001 mentalID=1002", printed);
		Assert.DoesNotContain("P_UIServantEquipRecommendWnd", screens[1]);
		Assert.DoesNotContain("TipLabel \"Can equip\"", screens[1]);
		Assert.Contains("NameLabel \"[00ff00]Cloth robe[-]\"", screens[2]);
		Assert.Contains("CurrentAttrLabel \"Strength: Lv2/12\"", screens[2]);
		Assert.DoesNotContain("Exception", printed);
	}

	// The smithy's combine takes five of the six sword shards and adds an iron sword, which the swordsman's worn sword
	// takes as its star-up material: the star-up reaches the server, the sword's star row shows Attack 10 and the next
	// star asks for two; the rank-up panel with no material opens the refining stone's gather ways.
	[Fact]
	public void SmithyCombinesASwordThatStarsUpTheWornOne()
	{
		const string Equip = "tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/";
		string combined = GameData.PlayFromMainCity("tap TieJiangPu", "waitfor P_UITieJiangPuWnd", "wait 5",
			"tap P_UITieJiangPuWnd/Anchors/AnchorCenter/HeChengPanel/ScrollView/gc/Template_0/HeChengBtn", "wait 20", "tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10", "show");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60",
			"tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30", Equip + "TabContainer/TabGrid/Tab1", "wait 10",
			Equip + "EquipStarUpPanel/CostItemGrid/CostItemPrefab(Clone)", "wait 10", "tap P_UIServantEquipStarUpChooseWnd/Anchors/AnchorCenter/ConfirmBtn", "wait 10",
			Equip + "EquipStarUpPanel/StarUpBtn", "wait 30", "show", Equip + "TabContainer/TabGrid/Tab2", "wait 10", Equip + "EquipRankUpPanel/AddItemBtn", "wait 10", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("DescLabel \"Shards: 1/5\"", combined);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestStarEquip(164) uid=1001 ciList=[{ItemCount=1, ItemID=1003, ItemType=3}]", printed);
		Assert.Contains("AttrValueLabel \"10\"", screens[1]);
		Assert.Contains("CountLabel \"[ff0000]0/2[-]\"", screens[1]);
		Assert.Contains("P_UIColorAttributeUPWnd", screens[1]);
		Assert.Contains("NameLabel \"[00ff00]Refining stone[-]\"", screens[2]);
		Assert.DoesNotContain("Exception", combined + printed);
	}

	// The sword strengthened to 5 (its rank row's need) ranks up on the combined sword: the rank-up reaches the server, the
	// panel shows rank 1 and the next, and the money bar the gold of the strengthens and of the rank-up taken.
	[Fact]
	public void TheSwordRanksUpOnTheCombinedSword()
	{
		const string Equip = "tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/", Streng = Equip + "EquipStrengPanel/StrengBtn";
		GameData.PlayFromMainCity("tap TieJiangPu", "waitfor P_UITieJiangPuWnd", "wait 5", "tap P_UITieJiangPuWnd/Anchors/AnchorCenter/HeChengPanel/ScrollView/gc/Template_0/HeChengBtn", "wait 20");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60",
			"tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30", Streng, "wait 30", Streng, "wait 30", Streng, "wait 30",
			Equip + "TabContainer/TabGrid/Tab2", "wait 10", Equip + "EquipRankUpPanel/AddItemBtn", "wait 10", Equip + "EquipRankUpPanel/RankUpBtn", "wait 40", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestUpgradeEquip(165) uid=1001 ciList=[{ItemCount=1, ItemID=1003, ItemType=3}]", printed);
		Assert.Contains("CurrentRankLabel \"Rank +1\"", printed);
		Assert.Contains("NextRankLabel \"Rank +2\"", printed);
		Assert.Contains("Label \"2700\"", printed);
		Assert.DoesNotContain("Exception", printed);
	}

	// One-key wear puts the robe on the swordsman (its suit tip names the set); one-key strengthen raises his sword and robe
	// as far as the gold goes (the robe's slot shows Lv6, the sword Lv5); the archer, wearing nothing, gets the code's notice, his empty cuffs slot recommends the
	// leather cuffs and where they drop, and the robe worn onto him leaves the swordsman's slot; his master window
	// lists the robe.
	[Fact]
	public void OneKeyWearAndStrengthenAndTheRobeMovesToTheArcher()
	{
		const string Left = "tap " + Servant + "EquipPanel/EquipContainer/LeftEquipContainer/";
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60", "tap " + Servant + "AutoEquipBtn", "wait 30",
			"tap " + Servant + "AutoQiangHuaBtn", "wait 60", "show", "tap " + Servant + "HeadListPanel/gc/1002", "wait 10", "tap " + Servant + "AutoQiangHuaBtn", "wait 5",
			Left + "Equip1", "wait 30", "show", "tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/LeftContainer/P_UIPanel/CloseBtn", "wait 10",
			Left + "Equip2", "wait 30", "tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/RightContainer/ScrollView/gc/Template_0/OpBtn", "wait 30",
			"tap " + Servant + "EquipMasterBtn", "wait 20", "show", "tap P_UIEquipMasterWnd/Anchors/AnchorCenter/P_UIPanel/CloseBtn", "wait 10",
			"tap " + Servant + "HeadListPanel/gc/1001", "wait 10", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestOneKeyTakeOnEquip(168) heroId=1001 equid=[1002]", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestStrengthAllEquip(163) hid=1001 esp=[{EquipID=1001, StrengthLevel=5}, {EquipID=1002, StrengthLevel=6}]", printed);
		Assert.Matches("Equip2\\s+(\\S+\\s+){2,8}ItemLevelLabel \"6\"", screens[1]);
		Assert.Contains("SuiteTipLabel \"Part of the Wanderer set\"", screens[2]);
		Assert.Contains("Content \"[FFFFFF]No equipment worn to strengthen.[-]\"", screens[2]);
		Assert.Contains("NameLabel \"[00ff00]Leather cuffs[-]\"", screens[2]);
		Assert.Contains("NameLabel \"Forest Road\"", screens[2]);
		Assert.Contains("NameLabel \"[00ff00]Cloth robe[-]\"", screens[3]);
		Assert.Contains("TipLabel \"Can equip\"", screens[4]);
		Assert.Contains("ItemLevelLabel \"5\"", screens[4]);
		Assert.DoesNotContain("Exception", printed);
	}

	// A gift pouch of the bag opened: the request reaches the server, whose answer shows the pouch's rewards and
	// leaves one pouch fewer.
	[Fact]
	public void BagOpensAGiftPouch()
	{
		string printed = Play("tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10", "tap " + Package + "AnchorLeft/ItemList/Grid/Item2",
			"tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)", "wait 20", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestOpenGiftItems(237) pPlayerID=3 nOpenType=1 nIndex=0", printed);
		Assert.Contains("ItemNameLabel \"[ffffff]Gold[-]\"", printed);
		Assert.Contains("ItemCountLabel \"9\"", printed);
	}

	// The smithy building (TieJiangPu) opens the smithy on its combine page: the record's sword shards against the five
	// that the iron sword needs.
	[Fact]
	public void TheSmithyBuildingOpensTheCombinePage()
	{
		string printed = GameData.PlayFromMainCity("tap TieJiangPu", "waitfor P_UITieJiangPuWnd", "wait 5", "show");
		Assert.Contains("LabelTitle \"Combine\"", printed);
		Assert.Contains("DescLabel \"Shards: 6/5\"", printed);
	}

	// Two spare iron swords take two rank-up slots of the swordsman's sword; the chooser's second row, tapped twice, is
	// chosen and let go again, so the chosen exp goes back to the first sword's 100.
	[Fact]
	public void RankUpChooserLetsTheSecondOfTwoSwordsGo()
	{
		const string Row = "tap P_UIServantEquipStarUpChooseWnd/Anchors/AnchorCenter/ScrollView/gc/Template_";
		GameData.PlayFromMainCity("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"),
			"EquipPropertyList[1004] EquipID=1004 TemplateID=20006 StrengthLevel=1 StarLevel=0 EquipHero=0\n" +
			"EquipPropertyList[1005] EquipID=1005 TemplateID=20006 StrengthLevel=1 StarLevel=0 EquipHero=0\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60",
			"tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30", "tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/TabContainer/TabGrid/Tab2", "wait 10",
			"tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/EquipRankUpPanel/ItemContainer/Item0", "wait 10", Row + "0/SelectBtn", "wait 5", Row + "1/SelectBtn", "wait 5",
			Row + "1/SelectBtn", "wait 5", "show");
		Assert.Contains("TotalExpLabel \"Chosen exp: 100\"", printed);
		Assert.DoesNotContain("Exception", printed);
	}

	// A spare iron sword that has a star is no rank-up material: the sword's add button finds none and opens the
	// refining stone's gather ways.
	[Fact]
	public void RankUpLeavesAStarredSpareSword()
	{
		GameData.PlayFromMainCity("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"),
			"EquipPropertyList[1004] EquipID=1004 TemplateID=20006 StrengthLevel=1 StarLevel=1 EquipHero=0\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60",
			"tap " + Servant + "EquipPanel/EquipContainer/RightEquipContainer/Equip6", "wait 30", "tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/TabContainer/TabGrid/Tab2", "wait 10",
			"tap P_UIServantEquipMainWnd/Anchors/AnchorCenter/EquipRankUpPanel/AddItemBtn", "wait 10", "show");
		Assert.Contains("Content \"[FFFFFF]No rank-up material in the bag: refining stones drop in levels.[-]\"", printed);
		Assert.Contains("NameLabel \"[00ff00]Refining stone[-]\"", printed);
		Assert.DoesNotContain("Exception", printed);
	}
}
