using System.Linq;
using Xunit;

// The servant window's side windows from the start: a guest enters the main city, opens the level chapter window and
// its servants (or the friends, or the bag's smithy), then the windows those open, which show the player file through
// the shipped rows and whose requests the stand-in answers (stubs/GameServer/Answers/Servant.cs).
public class ServantWindowsTests
{
	const string Servant = "P_UIServantNewWnd/Anchors/";
	const string Notice = "Content \"[FFFFFF]";

	/// <summary>From a fresh run folder to the servant window, then the steps; returns what they and the game server
	/// printed.</summary>
	static string Play(params string[] steps)
	{
		var all = new System.Collections.Generic.List<string> { "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10",
			"tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn", "wait 60" };
		all.AddRange(steps);
		return GameData.PlayFromMainCity(all.ToArray());
	}

	// The magic button shows the swordsman's magic with the shards it needs; one star is too few to activate it, which
	// the code's notice says; Next shows the archer's magic, and back in the servant window its type icon shows the bow
	// servants and their fate.
	[Fact]
	public void MagicWindowWantsStarsAndTheTipShowsTheServantType()
	{
		const string Magic = "P_UIServantMagicWnd/Anchors/";
		string printed = Play("tap " + Servant + "MagicBtn", "wait 20", "show", "tap " + Magic + "ActiveContainer/ActiveBtn", "wait 3", "show",
			"tap " + Magic + "NextBtn", "wait 10", "show", "tap " + Magic + "BackBtn", "wait 10", "tap " + Servant + "ServantPanel/SpecialTypeIcon", "wait 10", "show");
		Assert.Contains("NameLabel \"Sword Wind\"", printed);
		Assert.Contains("StarUpSliderLabel \"20/20\"", printed);
		Assert.Contains(Notice + "The magic needs more stars and materials.[-]\"", printed);
		Assert.Contains("NameLabel \"Arrow Rain\"", printed);
		Assert.Contains("ServantTitleLabel \"Bow servants\"", printed);
		Assert.Contains("DescLabel \"2 bow servants in the formation\"", printed);
	}

	// The level bar's plus opens the exp pills: the swordsman at the team's level refuses a pill with the code's notice;
	// the archer, followed by his ShowBtn (the server moves the follow mark), lights the plus's dot two levels behind the
	// team; his pill reaches the server, which raises his exp; the pill not held opens the buy panel, whose buy reaches
	// the server: the pills bought arrive (the panel closes with the code's notice) and the pill shows their count. Two
	// great pills fill his bar to Lv11 and the window's level-up button spends two small ones to Lv12.
	[Fact]
	public void ExpPillsRaiseTheArchersLevelAndTheMissingPillOpensTheBuyPanel()
	{
		const string Pills = "P_UIServantLevelUpWnd/Anchors/AnchorTopRight/Container/ExpContainer/", Plus = Servant + "InfoPanel/InfoContainer/LevelBar/AddBtn";
		string printed = Play("tap " + Plus, "wait 20", "tap " + Pills + "ItemPrefab_0", "wait 3", "show", "tap P_UIServantLevelUpWnd/Anchors/Cover/Background", "wait 80",
			"tap " + Servant + "HeadListPanel/gc/1002", "wait 10", "tap " + Servant + "ServantPanel/RightContainer/ShowContainer/ShowBtn", "wait 10", "show",
			"tap " + Plus, "wait 20", "tap " + Pills + "ItemPrefab_0", "wait 10",
			"tap " + Pills + "ItemPrefab_1", "wait 10", "show", "tap P_BuyExpPanel/Anchors/AddButton", "tap P_BuyExpPanel/Anchors/BuyButton", "wait 5", "show",
			"tap " + Pills + "ItemPrefab_1", "wait 10", "tap " + Pills + "ItemPrefab_1", "wait 30", "show",
			"tap P_UIServantLevelUpWnd/Anchors/AnchorTopRight/Container/LevelUpBtn", "wait 30", "show");
		Assert.Contains(Notice + "A servant cannot rise above the team level.[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.SetMainSpaceShowServant(74) heroId=1002", printed);
		Assert.Contains(Notice + "This servant now follows you.[-]\"", printed);
		Assert.Matches("ShowBtn\\s+ShowTip\\s+QulitySprite\\s+UP_1\\s+NameLabel \"\\[00ff00\\]Archer", printed);
		Assert.Matches("LevelBar\\s+Slider\\s+SliderLabel \"0/600\"\\s+AddBtn\\s+Point", printed);
		Assert.Contains("AddExpNum \"+100 exp\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.UseExpCard(63) itemID=5 num=1002", printed);
		Assert.Contains("SliderLabel \"100/600\"", printed);
		Assert.Contains("Name \"[00ff00]Great exp pill[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.BuyExpShopItem(69) id=1 num=2", printed);
		string bought = printed.Substring(printed.IndexOf("BuyExpShopItem", System.StringComparison.Ordinal));
		bought = bought.Substring(0, bought.IndexOf("UseExpCard", System.StringComparison.Ordinal));
		Assert.Contains(Notice + "Bought.[-]\"", bought);
		Assert.DoesNotContain("P_BuyExpPanel", bought.Substring(bought.IndexOf("UI Root", System.StringComparison.Ordinal)));
		Assert.Contains("ItemCountLabel \"2\"", bought.Substring(bought.IndexOf("ItemPrefab_1", System.StringComparison.Ordinal)));
		Assert.Contains("SliderLabel \"500/700\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.LevelUpServantOneLevel(73) servantId=1002", printed);
		Assert.Contains("SliderLabel \"0/800\"", printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal)));
	}

	// The rank-up comes back as the record's next rank: the attribute-up window shows the rank before and after, and
	// no new-servant window opens over it. The archer's rank-up shows its window too, with the gains of its rank rows;
	// each took its two herbs, so one of the next rank's four is left. The window, kept open, shows only the archer's
	// heads on his rank-up.
	[Fact]
	public void RankUpShowsTheAttributeUpWindow()
	{
		string printed = Play("tap " + Servant + "InfoPanel/InfoContainer/RankContainer/RankBtn", "wait 30", "show", "wait 80",
			"tap " + Servant + "HeadListPanel/gc/1002", "wait 10", "tap " + Servant + "InfoPanel/InfoContainer/RankContainer/RankBtn", "wait 30", "show");
		Assert.Contains("NameLabel \"[00ff00]Archer[-] [00ff00]+1[-]\"", printed);
		Assert.Contains("NameLabel \"[00ff00]Swordsman[-] [00ff00]+1[-]\"", printed);
		Assert.Contains("+2[-]\"", printed);
		Assert.Contains("LevelUpLabel \"800\"", printed);
		Assert.Contains("LevelUpLabel \"660\"", printed);
		Assert.Contains("Label \"[ff0000]1/4[-]\"", printed);
		Assert.DoesNotContain("P_UIFaeryActiveWnd", printed);
		string heads = printed.Substring(printed.LastIndexOf("P_AttributeUpWnd", System.StringComparison.Ordinal));
		heads = heads.Substring(0, heads.IndexOf("ZhanliContainer", System.StringComparison.Ordinal));
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(heads, "P_UICommonItemHead").Count);
	}

	// The swordsman holds the 20 shards his next star needs: the star button reaches the server, whose answer takes them
	// and opens the star-up window with the growth rows, and the star bar now counts none against the third star's 40.
	[Fact]
	public void StarUpShowsTheGrowthOfTheNewStar()
	{
		string printed = Play("tap " + Servant + "InfoPanel/InfoContainer/StarBar/AddBtn", "wait 30", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.LevelUpServantStar(67) heroID=1001", printed);
		Assert.Contains("CurrentNameLabel \"HP growth:\"", printed);
		Assert.Contains("SliderLabel \"0/40\"", printed);
	}

	// Passing the swordsman's power on: confirming with no servant chosen shows the code's notice; the archer chosen and
	// the warning confirmed, the request reaches the server, whose answer opens the result with the archer's new level.
	[Fact]
	public void ExtendPassesThePowerToTheChosenArcher()
	{
		const string Extend = "P_UIExtendServantWnd/Anchors/AnchorCenter/";
		string printed = Play("tap " + Servant + "ChuanGongBtn", "wait 20", "tap " + Extend + "ConfirmBtn", "wait 3", "show", "tap " + Extend + "RightContainer", "wait 20",
			"show", "tap P_UIExtendServantChooseWnd/Anchors/AnchorCenter/ScrollView/gc/Template_0", "wait 10", "tap " + Extend + "ConfirmBtn", "wait 10",
			"tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 30", "show");
		Assert.Contains(Notice + "Choose the servant to take the power first.[-]\"", printed);
		Assert.Contains("NameLabel \"[00ff00]Archer[-]\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestHeroInherit(76) heroId=1001 otherHeroId=1002", printed);
		Assert.Contains("LevelUpLabel \"Lv.12\"", printed);
	}

	// A friend's card asks the server for the friend's team, which comes back as its followed servant; Look opens the
	// servant view on it.
	[Fact]
	public void FriendsLookShowsTheFriendsServant()
	{
		const string Card = "P_UIFriendWnd/Anchors/friendListComp/";
		string printed = GameData.PlayFromMainCity("wait 120", "tap P_UIMain/Anchors/AnchorBottomLeft/TweenRoot/ChatContainer/HaoYouBtn", "wait 15",
			"tap " + Card + "_dragPanel/gc/Template_0/HeadContainer", "wait 10", "tap " + Card + "friendDetailComp/LookBtn", "wait 30", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(210) pPlayerID=2000001 pShowIDList=[]", printed);
		Assert.Contains("HeroQulityLabel \"Common\"", printed);
		Assert.Contains("ActiveLabel \"Sworn brothers\"", printed);
	}

	// The view's detail button shows its attribute grid: the growths of the hero row's star and the servant's attributes.
	[Fact]
	public void FriendsLookShowsTheAttributeGrid()
	{
		const string Card = "P_UIFriendWnd/Anchors/friendListComp/";
		string printed = GameData.PlayFromMainCity("wait 120", "tap P_UIMain/Anchors/AnchorBottomLeft/TweenRoot/ChatContainer/HaoYouBtn", "wait 15",
			"tap " + Card + "_dragPanel/gc/Template_0/HeadContainer", "wait 10", "tap " + Card + "friendDetailComp/LookBtn", "wait 30",
			"tap P_ServantViewWnd/Anchors/AnchorTopRight/ServantInfoPanel/DetailBtn", "wait 10", "show");
		Assert.Contains("DescLabel \"HP growth: 0.1\"", printed);
		Assert.Contains("DescLabel \"Defense: 20\"", printed);
	}

	// The robe worn from the recommend window raises the swordsman's HP by the robe's, which the attribute tip tells.
	[Fact]
	public void WornRobeShowsTheAttributeTip()
	{
		string printed = Play("tap " + Servant + "EquipPanel/EquipContainer/LeftEquipContainer/Equip2", "wait 30",
			"tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/RightContainer/ScrollView/gc/Template_0/OpBtn", "wait 20", "show");
		Assert.Matches("TipLabel \".+: \\+[1-9]", printed);
	}

	// The smithy's Choose opens the rank choice; green chosen selects the robe again, whose decompose reaches the server.
	[Fact]
	public void SmithysChooseSelectsTheGreenRobe()
	{
		const string Package = "P_UIPackage/Anchors/", Smithy = "P_UITieJiangPuWnd/Anchors/AnchorCenter/FenJiePanel/", Choose = "P_UIEquipDecomposeChooseWnd/Anchors/AnchorCenter/";
		string printed = GameData.PlayFromMainCity("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn",
			"wait 10", "tap " + Package + "AnchorLeft/Tabs/Tab1", "tap " + Package + "AnchorLeft/ItemList/Grid/Item1", "tap " + Package + "AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)",
			"wait 20", "tap " + Smithy + "Container/ScrollView/gc/Template_0/SelectBtn", "tap " + Smithy + "Container/ChooseBtn", "wait 10", "show",
			"tap " + Choose + "Grid/Green/ShowBtn", "wait 10", "tap " + Choose + "ConfirmBtn", "wait 10", "tap " + Smithy + "FenJieBtn", "wait 5");
		Assert.Contains("Label \"Purple\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestEquipMelt(167) eqList=[1002] type=1", printed);
	}

	// The fate tab's activate button reaches the server, whose answer shows the bond as active; the robe worn from the
	// recommend window completes the swordsman's robe bond, which the fate tip tells.
	[Fact]
	public void BondActivatesAndTheWornRobeShowsItsBondTip()
	{
		string printed = Play("tap " + Servant + "TabContainer/TabGrid/Tab2", "wait 10",
			"tap " + Servant + "YuanFenPanel/ScrollView/Table/YuanFenContainer/YuanFenGrid/YuanFenPrefab(Clone)/ActiveBtn", "wait 10", "show",
			"tap " + Servant + "TabContainer/TabGrid/Tab0", "wait 10", "tap " + Servant + "EquipPanel/EquipContainer/LeftEquipContainer/Equip2", "wait 30",
			"tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/RightContainer/ScrollView/gc/Template_0/OpBtn", "wait 30", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestActiveHeroFate(75) heroId=1001 groupId=0", printed);
		Assert.Contains("ActivedContainer", printed);
		Assert.Contains("Content \"Swordsman: Road robe\"", printed);
	}

	// The robe worn from the recommend window beside the swordsman's sword makes two Wanderer pieces: the suit tip after
	// the bond tip names both of the set's bonuses.
	[Fact]
	public void WornRobeShowsBothSuitBonuses()
	{
		string printed = Play("tap " + Servant + "EquipPanel/EquipContainer/LeftEquipContainer/Equip2", "wait 30",
			"tap P_UIServantEquipRecommendWnd/Anchors/AnchorCenter/RightContainer/ScrollView/gc/Template_0/OpBtn", "wait 100", "show");
		Assert.Contains("Content \"Set 1: ", printed);
		Assert.Contains("Set 2: Attack +5 (rank 1)", printed);
	}

	// A team of three well under Bandit Fort's recommended power (GameData.PlayFromFightPowerTips): the formation's
	// Fight shows the fight-power tips, whose mental entry opens the mental window on the strongest servant; its refine
	// button opens the smithy on its refine panel.
	[Fact]
	public void FightPowerTipsOpenTheMentalWindow()
	{
		string printed = GameData.PlayFromFightPowerTips("show", "tap P_UIFormationWnd/Anchors/AnchorCenter/FightPowerTips/CenterEnterGrid/4/Root/Icon",
			"wait 30", "show", "tap p_UIMentalWnd/Anchors/AnchorCenter/Btn/BottomRight/Button_TiLian", "wait 30", "show");
		Assert.Contains("Name \"Mental\"", printed);
		Assert.Contains("p_UIMentalWnd", printed);
		Assert.Contains("LevelLabel \"Lv12\"", printed);
		Assert.Contains("LabelTitle \"Refine\"", printed);
	}

	// The Skills tab lists the swordsman's two skills past his normal attack; a level-up reaches the server, which raises
	// Power Strike to Lv.2 for its 20 Zhenqi; the one-key level-up spends the other 80 on both; the Zhenqi "+" buys 100
	// Zhenqi at VIP 0's first of two buys.
	[Fact]
	public void SkillsLevelUpForZhenqiAndTheBuyRefillsIt()
	{
		const string Skills = Servant + "SkillPanel/";
		string printed = Play("tap " + Servant + "TabContainer/TabGrid/Tab1", "wait 10", "tap " + Skills + "Panel/Grid/ItemPrefab(Clone)#0/LevelUpBtn", "wait 10", "show",
			"tap " + Skills + "AutoLevelUpBtn", "wait 10", "show", "tap " + Skills + "ZhenQiWidget/AddBtn", "wait 20",
			"tap P_UIItemTrackWnd/Anchors/AnchorCenter/ScrollView/Grid/BuyItemPrefab(Clone)/BuyBtn", "wait 10", "show");
		Assert.Contains("NameLabel \"Flying Sword\"", printed);
		Assert.Contains("LevelLabel \"Lv.2\"", printed);
		Assert.Matches("ZhenQiWidget\\s+Icon\\s+Label \"80\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.LevelUpServantSpellOneKey(72) servantId=1001 list=[{DestLevel=3, SlotID=1}, {DestLevel=3, SlotID=2}]", printed);
		Assert.Matches("ZhenQiWidget\\s+Icon\\s+Label \"0\"", printed);
		Assert.Contains("TipLabel \"(1/2)\"", printed);
		Assert.Matches("ZhenQiWidget\\s+Icon\\s+Label \"100\"", printed);
	}

	// With no Zhenqi and no ingots (rows of the role's own file) a skill level-up opens the Zhenqi buy on its own, and
	// its buy opens the gold tip with the shortfall, which its close shuts.
	[Fact]
	public void ZhenqiBuyPastTheIngotsOpensTheGoldTip()
	{
		string printed = PlayToTheZhenqiGoldTip("show", "tap P_UIVIPTipWnd/Anchors/AnchorCenter/Center/CloseBtn", "wait 10", "show");
		Assert.DoesNotContain("BuyZhenqi", printed);
		Assert.Contains("GoldLabelDes \"Top up 20 ingots\"", printed);
		Assert.DoesNotContain("P_UIVIPTipWnd", printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal)));
	}

	// The gold tip the Zhenqi buy opens on its own has no parent: its Buy opens VIP on its own, whose Back returns.
	[Fact]
	public void TheZhenqiGoldTipsBuyOpensVip()
	{
		string printed = PlayToTheZhenqiGoldTip("tap P_UIVIPTipWnd/Anchors/AnchorCenter/Center/Btn_Buy", "wait 10", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "show");
		int back = printed.LastIndexOf("UI Root", System.StringComparison.Ordinal);
		Assert.Contains("Label_ShowingVIPLevel \"VIP 0 privileges\"", printed.Substring(0, back));
		Assert.DoesNotContain("P_UIVIPWnd", printed.Substring(back));
	}

	// With no Zhenqi and no ingots (rows of the role's own file), a skill level-up's Zhenqi buy and its buy, then THEN.
	static string PlayToTheZhenqiGoldTip(params string[] then)
	{
		const string Skills = Servant + "SkillPanel/";
		GameData.PlayFromMainCity("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "YuanBao 0\nZhenQi 0\n");
		return GameData.PlayAgain(new[] { "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn",
			"wait 60", "tap " + Servant + "TabContainer/TabGrid/Tab1", "wait 10", "tap " + Skills + "Panel/Grid/ItemPrefab(Clone)#0/LevelUpBtn", "wait 20",
			"tap P_UIItemTrackWnd/Anchors/AnchorCenter/ScrollView/Grid/BuyItemPrefab(Clone)/BuyBtn", "wait 10" }.Concat(then).ToArray());
	}

	// With twelve develop pills (a row of the role's own file) the develop tab's counter shows them; a develop reaches
	// the server, which takes the ten the normal develop costs and raises the swordsman's HP (20 of 200) by its row's pick.
	[Fact]
	public void DevelopTakesThePillsAndRaisesThePlantValues()
	{
		GameData.PlayFromMainCity("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "ItemPropertyList[] ID=20 TemplateID=99 StackCount=12\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn",
			"wait 60", "tap " + Servant + "TabContainer/TabGrid/Tab3", "wait 10", "show", "tap " + Servant + "DevelopPanel/DevelopBtn", "wait 60", "show");
		Assert.Matches("OwnItem\\s+Icon\\s+Label \"12\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestHeroPlant(77) proType=0 heroId=1001 otherHeroId=1", printed);
		Assert.Matches("OwnItem\\s+Icon\\s+Label \"2\"", printed);
		Assert.Contains("SliderLabel \"23/200\"", printed);
	}

	// The Monk, not owned, shows his preview with its Get button; with twelve of his shards (a row of the role's own
	// file) his head offers to combine, which reaches the server: the new-servant window names him and he joins the
	// list at level 1.
	[Fact]
	public void MonksPreviewShowsAndHisShardsCombineHim()
	{
		string preview = Play("tap " + Servant + "HeadListPanel/gc/1003", "wait 20", "show");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "ItemPropertyList[] ID=20 TemplateID=2301003 StackCount=12\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn",
			"wait 60", "show", "tap " + Servant + "HeadListPanel/gc/1003", "wait 150", "show", "tap P_UIFaeryActiveWnd/Anchors/Cover/Background", "wait 30", "show");
		Assert.Contains("NameLabel \"[00ff00]Monk[-]\"", preview);
		Assert.Contains("GetBtn", preview);
		Assert.Contains("TipLabel \"Tap to combine\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.CombineServant(70) servantID=1003", printed);
		Assert.Contains("TitleLabel \"A new servant joins\"", printed);
		Assert.Contains("RoleLevelLabel \"1\"", printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal)));
	}

	// With fifty of his shards (a row of the role's own file) and the magic window opened and left once, the swordsman's
	// second star (20 shards) lets his magic activate (20 more) in the window opened again, which reaches the server; its
	// star-up (10) comes back in the attribute-up window, HP 50 to 100, its rank-up (a herb) as rank 1; the effect tab
	// lists the star tiers of the magic's glow.
	[Fact]
	public void MagicActivatesAndItsStarAndRankRise()
	{
		const string Magic = "P_UIServantMagicWnd/Anchors/", Close = "tap P_UIColorAttributeUPWnd/Anchors/Cover/Background";
		GameData.PlayFromMainCity("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "ItemPropertyList[3] StackCount=50\n");
		string printed = GameData.PlayAgain("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/HeroBtn",
			"wait 60", "tap " + Servant + "MagicBtn", "wait 20", "tap " + Magic + "BackBtn", "wait 10", "tap " + Servant + "InfoPanel/InfoContainer/StarBar/AddBtn", "wait 30",
			Close, "wait 30", "tap " + Servant + "MagicBtn", "wait 20", "tap " + Magic + "ActiveContainer/ActiveBtn", "wait 60", "tap " + Magic + "StarUpContainer/StarUpBtn", "wait 30", "show",
			Close, "wait 30", "tap " + Magic + "RankUpContainer/RankUpBtn", "wait 30", "show",
			Close, "wait 30", "tap " + Magic + "AnchorTopLeft/TabContainer/TabGrid/Tab1", "wait 60", "show");
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestComposeMagic(338) param_Cell_338_PlayerRequestComposeMagic=1001", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerRequestStarMagic(339) param_Cell_339_PlayerRequestStarMagic=1001", printed);
		Assert.Contains("StarUpSliderLabel \"0/20\"", printed);
		Assert.Contains("CurrentLabel \"50\"\n                  LevelUpLabel \"100\"", printed.Replace("\r", ""));
		Assert.Contains("RankLabel \"1\"", printed);
		Assert.Contains("EquipUpgradeLabel \"+1\"", printed);
		Assert.Contains("NameLabel \"Stars 6-10\"\n                LockIcon", printed.Replace("\r", ""));
	}
}
