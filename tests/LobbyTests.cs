using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The lobby group's windows, reached from the start (a guest login, a named role, the main window) with the game
// server stand-in answering from the player file. Their only entry in the main city is a 3D building: a tap on the
// host's building (`tap BangHui`) goes through the main window's scene area to UIMainComponent's pick; a lobby NPC is
// tapped the same way, picked by the main player's trigger.
public class LobbyTests : IDisposable
{
	const string Main = "P_UIMain/Anchors/";
	const string Back = "P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn";
	const string CreateBtn = "P_CreateRoleName/Anchors/Board/Buttons/CreateBtn";
	const string RoleName = Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";
	// The lobby's townsmen: the game's pool of their model holds them, in the order the lobby places them (140004, the
	// gold-mine NPC 140003, 140005).
	const string Npc = "GamePoolRootBasic/NPC_Villager/NPC_Villager";

	// Three servants more in the role's own file, with their battle values and learned skills: a team of five, which the
	// round fight needs.
	internal const string FiveServants =
		"ServantInPlayerPropertyList[] ID=3 TemplateID=1003 HeroLevel=10 HeroStar=1 HeroRank=1 FightPower=400 BattleProperty.HPMax=800 BattleProperty.PhyAttack=60 BattleProperty.PhyDefence=20 BattleProperty.HitRate=100 BattleProperty.AttackSpeed=100\n" +
		"ServantInPlayerPropertyList[] ID=4 TemplateID=1004 HeroLevel=10 HeroStar=1 HeroRank=1 FightPower=400 BattleProperty.HPMax=800 BattleProperty.PhyAttack=60 BattleProperty.PhyDefence=20 BattleProperty.HitRate=100 BattleProperty.AttackSpeed=100\n" +
		"ServantInPlayerPropertyList[] ID=5 TemplateID=1005 HeroLevel=10 HeroStar=1 HeroRank=1 FightPower=400 BattleProperty.HPMax=600 BattleProperty.PhyAttack=70 BattleProperty.PhyDefence=10 BattleProperty.HitRate=100 BattleProperty.AttackSpeed=100\n" +
		"ServantInPlayerPropertyList[2].SpellPropertyList[] Value=1\nServantInPlayerPropertyList[3].SpellPropertyList[] Value=1\nServantInPlayerPropertyList[4].SpellPropertyList[] Value=1\n";

	// Each start begins from the statics as they were when the tests were loaded, and leaves them so.
	public LobbyTests() { GameData.Restart(); }
	public void Dispose() { GameData.Restart(); Environment.SetEnvironmentVariable("GAME_RUN", null); }

	/// <summary>Starts the game on a fresh run folder up to the main window: a guest login, and the role named when the
	/// guest has none yet (the login server of this process keeps the guests of an earlier start).</summary>
	static void StartGame()
	{
		Environment.SetEnvironmentVariable("GAME_RUN", Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")));
		GameData.Use();
		UnityPlayer.StartScene();
		Play("wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton");
		for (int frame = 0; frame < 900 && GameObject.Find(CreateBtn) == null && GameObject.Find(RoleName) == null; frame++) EngineLoop.Step();
		if (GameObject.Find(CreateBtn) != null) Play("wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input Hero01", "tap " + CreateBtn);
		Play("waitfor " + RoleName, "wait 30");
	}

	static string Play(params string[] steps)
	{
		string printed = "";
		foreach (string step in steps) printed += UnityPlayer.Perform(step);
		return printed;
	}

	// One start (the game's statics allow one start a process, see above) and the group's buildings in turn, back to the
	// main window between them.
	// Union: a player of no union gets the union list; creating one with no name gets the client's refusal; a named one
	// is made by the stand-in with the player as its master: its lobby, its member list, no applications, its store, its
	// tech (a donation raises the hall's exp; the union's donation lets the box open, and its reward is claimed)
	// and its casino (a card opened, then a reset).
	// Tower: the floors of the tower table with the record's star and position; its rank button opens the tower rank,
	// which the stand-in answers with the highest floor the record holds stars for.
	// Arena: the player's own row at the record's rank with its defence line-up's power; the rank button opens the
	// arena ranks of the stand-in's reply.
	// JiangHu lobby, from the main window's button: its window with the role and the follow servant standing under
	// the player's name; its round-fight button walks to the round-fight NPC, who refuses a team under five. Its
	// WuDaoHui button walks to the WuDaoHui NPC: the week's tier progress and the bracket of the record's seven rivals,
	// one of whom a tap shows, the daily box's wins of 3, its rule rows and a reset for the shown ingots. A tap on the
	// gold-mine NPC opens the strongholds of its kind: the table's four levels with the outputs of the stand-in's
	// strongholds, the rule rows, the blessing refused to a non-holder, a level row's detail with its unheld
	// stronghold; the player holds none, which the own-stronghold tab tells. A tap
	// on a plain NPC opens its talk (its trigger row's name and words), which a tap on the background closes.
	[Fact]
	public void UnionTowerArenaAndTheJiangHuLobbyOpenWithTheRecordAndTheReplies()
	{
		StartGame();
		// the main window's top bar, hidden and shown again as under a full-screen window, still picks the assets it shows
		const string Assets = "P_UIMainBottom/Anchors/AnchorTopRight/AssetContainer/Grid/";
		var bar = AllWndInstance.Instance.MainBottomWndInstance;
		bar.Hide();
		bar.Show();
		bar.SetAssetView(new List<VirtualItemID> { VirtualItemID.GAME_ITEM_ID_MONEY, VirtualItemID.GAME_ITEM_ID_GOLD });
		Assert.NotNull(GameObject.Find(Assets + "2"));
		Assert.Null(GameObject.Find(Assets + "4"));
		Play("tap BangHui", "wait 10");
		Play("waitfor P_UIUnionWnd/Anchors/TitlePanel/CreateUnionBtn");
		Assert.Contains("Label \"Unions\"", UnityPlayer.Show());
		Play("tap P_UIUnionWnd/Anchors/TitlePanel/CreateUnionBtn", "tap P_UIUnionWnd/Anchors/TitlePanel/CreateUnionPanel/MakeSureCreateUnionBtn", "wait 2");
		Assert.Contains("Content \"[FFFFFF]Enter a union name.[-]\"", UnityPlayer.Show());
		const string Union = "P_UIUnionWnd/Anchors/";
		Play("type " + Union + "TitlePanel/CreateUnionPanel/createUnionNameInput Clan", "tap " + Union + "TitlePanel/CreateUnionPanel/MakeSureCreateUnionBtn",
			"waitfor " + Union + "UnionLobbyMgr/UnionNameLb");
		string union = UnityPlayer.Show();
		Assert.Contains("UnionNameLb \"Clan\"", union);
		Assert.Contains("UnionMemberLb \"Members: 1/30\"", union);
		Play("tap " + Union + "UnionLobbyMgr/UnionEnterGrid/EnterTemplateObj(Clone)", "tap " + Union + "TabScroll/TabBtnsGrid/2",
			"waitfor " + Union + "FullPanel/DragPanel/gc/Template_0/lblName", "wait 10");
		string members = UnityPlayer.Show();
		Assert.Contains("lblName \"Hero01\"", members);
		Assert.Contains("lblClass \"Leader\"", members);
		// (the founded notice has closed by now: its timer would close the next notice too)
		Play("tap " + Union + "TabScroll/TabBtnsGrid/5", "wait 1");
		Assert.Contains("Content \"[FFFFFF]No one has applied to join.[-]\"", UnityPlayer.Show());
		// the lobby's store entry (its entries are copies of one template, so by their place): the record's union goods, their
	// name and price; a buy brings the goods and the row turns bought
		Play("tap " + Back, "wait 5");
		UICamera.Notify(GameObject.Find(Union + "UnionLobbyMgr/UnionEnterGrid").transform.GetChild(3).gameObject, "OnClick", null);
		Play("waitfor P_UIUnionShopWnd/Anchors/PanelOptimise/gc/Template_0/Count");
		string store = UnityPlayer.Show();
		Assert.Contains("Count \"3\"", store);
		Assert.Contains("Name \"Union herbs\"", store);
		Assert.Contains("Price \"20\"", store);
		Play("tap P_UIUnionShopWnd/Anchors/PanelOptimise/gc/Template_0/BuyBtn", "wait 10");
		Assert.DoesNotContain("BuyBtn", UnityPlayer.Show());
		Assert.Contains("ItemPropertyList[0] StackCount=8", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_RUN"), "server", "role-T1.txt")));
		// the tech entry: the hall's tech and the donation choices; a donation is answered with the union's tech
		Play("wait 50", "tap " + Back, "wait 5");
		UICamera.Notify(GameObject.Find(Union + "UnionLobbyMgr/UnionEnterGrid").transform.GetChild(2).gameObject, "OnClick", null);
		const string Tech = "P_UIUnionTechnologyWnd/Anchors/TechDetailMgr/";
		Play("waitfor " + Tech + "DonateBtnObj");
		Assert.Contains("TechLevelLb \"Lv.1\"", UnityPlayer.Show());
		Play("tap " + Tech + "DonateBtnObj", "wait 10");
		string tech = UnityPlayer.Show();
		Assert.Contains("Content \"[FFFFFF]Donated.[-]\"", tech);
		Assert.Contains("DonateNumLb \"9/10\"", tech);
		Assert.Contains("ProgressNum \"10/300\"", tech);
		Assert.Matches("ContributeRewardBoxs\\s+CanOpen", tech);
		Play("tap P_UIUnionTechnologyWnd/Anchors/TechTreeMgr/ContributeRewardBoxs", "wait 10");
		Assert.Matches("ContributeRewardBoxs\\s+Opened", UnityPlayer.Show());
		Assert.Matches("ParticlesFlyToPosArray1\\s+JuanXianMoveEndBoomParticleObj1", Play("wait 10", "show"));
		Play("tap P_UIUnionTechnologyWnd/Anchors/BackBtn", "wait 5");
		// the casino entry: the record's cards; Begin turns them down, and an opened card is answered in the record
		UICamera.Notify(GameObject.Find(Union + "UnionLobbyMgr/UnionEnterGrid").transform.GetChild(1).gameObject, "OnClick", null);
		const string Casino = "P_UIUnionCasinoWnd/Anchors/";
		Play("waitfor " + Casino + "CardParentGrid/3");
		Assert.Contains("MyRewardNameLb \"[ffffff]Herb[-]\"", UnityPlayer.Show());
		Play("tap " + Casino + "BeginBtnObj", "wait 60", "tap " + Casino + "CardParentGrid/3", "wait 30");
		Assert.Contains("thisTimesCostNumLb \"20\"", UnityPlayer.Show());
		Play("tap " + Casino + "ResetBtnObj", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 90");
		Assert.Contains("resetTimesNumLb \"1/2\"", UnityPlayer.Show());
		Play("tap " + Back, "wait 5", "tap " + Back, "wait 5");

		Play("tap ShiLian", "wait 10");
		string tower = UnityPlayer.Show();
		Assert.Contains("FloorLabel \"Floor 1\"", tower);
		Assert.Contains("FloorLabel \"Floor 3\"", tower);
		Play("tap P_UITowerEntranceWnd/Anchors/AnchorBottomLeft/RankingBtn", "waitfor P_UIRankWnd/Anchors/AnchorCenter/ScrollView/gc/1/NameLabel");
		string rank = UnityPlayer.Show();
		Assert.Contains("NameLabel \"Hero01\"", rank);
		Assert.Contains("InfoLabel \"Floor: 1\"", rank);
		Play("tap " + Back, "wait 5", "tap P_UITowerEntranceWnd/Anchors/AnchorTopLeft/BackBtn", "wait 5");

		Play("tap JingJiChang", "wait 10");
		Play("waitfor P_UISport/Anchors/dragPanel/gc/Template_0/RankText");
		string arena = UnityPlayer.Show();
		Assert.Contains("PlayerNameLabel \"Me\"", arena);
		Assert.Contains("RankText \"120\"", arena);
		Assert.Contains("ZhanLiLabel \"1100\"", arena);
		Play("tap P_UISport/Anchors/AnchorBottomLeft/Group/RankingBtn", "waitfor P_UIRankWnd/Anchors/AnchorCenter/ScrollView/gc/120/RankLabel");
		Assert.Contains("TabInfoLabel \"Arena rank: 120\"", UnityPlayer.Show());
		Play("tap " + Back, "wait 5", "tap " + Back, "wait 5");

		Play("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"));
		string lobby = UnityPlayer.Show();
		Assert.Contains("CombatLabel \"1100\"", lobby);
		Assert.Contains("0Hero01 \"Hero01\"", lobby);

		// the round-fight NPC refuses a team under five
		Play("tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/CheLunZhanBtn", "waitfor P_TouchNoticeWnd/Anchors/Desc/Content 600");
		Assert.Contains("The round fight needs at least 5 heroes.", UnityPlayer.Show());
		Play("wait 60");

		const string WuDao = "P_UIWuDaoHui/Anchors/";
		Play("tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WuDaoHuiBtn",
			"waitfor " + WuDao + "WuDaoHuiPanelPrefab(Clone)/Player7/Name");
		string wudao = UnityPlayer.Show();
		Assert.Contains("StageTipsLabel \"2 more to Bronze\"", wudao);
		Assert.Contains("Name \"Rival7\"", wudao);
		Assert.Contains("BoxWinCountLb \"Wins today: 1/3\"", wudao);
		Play("tap " + WuDao + "WuDaoHuiPanelPrefab(Clone)/Player1", "wait 1");
		Assert.Contains("Power \"900\"", UnityPlayer.Show());
		Play("tap " + WuDao + "RuleBtn", "wait 5");
		Assert.Contains("Label \"Tournament rules\"", UnityPlayer.Show());
		Play("tap P_RuleViewWnd/Anchors/Rule/Close", "wait 5", "tap " + WuDao + "ResetBtn", "wait 5", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 10");
		Assert.Contains("YuanBao 250", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_RUN"), "server", "role-T1.txt")));
		Assert.Contains("LabelContent \"No resets left today.\"", Play("tap " + WuDao + "ResetBtn", "wait 5", "show", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnCancel"));

		const string Judian = "P_UIJudianMain/Anchors/";
		Play("tap " + WuDao + "BackBtn", "wait 5");
		Play("tap " + Npc + "#1", "wait 1");
		Play("waitfor " + Judian + "JudianListPanel/grid/JudianLevel4/OutputLabel");
		string judian = UnityPlayer.Show();
		Assert.Contains("JudianName \"Gold mine IV\"", judian);
		Assert.Contains("OutputLabel \"Output 100 an hour\"", judian);
		Assert.Contains("LevelLimit \"Opens at Lv.20\"", judian);
		Play("tap " + Judian + "RuleBtn", "wait 5");
		Assert.Contains("Label \"Stronghold rules\"", UnityPlayer.Show());
		Play("tap P_RuleViewWnd/Anchors/Rule/Close", "wait 5", "tap " + Judian + "BlessBtn", "wait 5");
		Assert.Contains("LabelContent \"Only the holder of the high stronghold can bless.\"", UnityPlayer.Show());
		Play("tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 5");
		Play("tap " + Judian + "tabContainer/TabGrid/Tab1", "wait 1");
		Assert.Contains("Content \"[FFFFFF]You hold no stronghold.[-]\"", UnityPlayer.Show());
		Play("tap " + Judian + "tabContainer/TabGrid/Tab0", "wait 1", "tap " + Judian + "JudianListPanel/grid/JudianLevel4/EnterButton", "wait 10");
		Assert.Contains("DurableLabel \"Unheld\"", UnityPlayer.Show());

		Play("tap " + Back, "wait 5");
		Play("tap " + Npc + "#0", "wait 1");
		Assert.Contains("TextLabel \"The road to the forest is safe again, thanks to you.\"", UnityPlayer.Show());
		Play("tap P_NPCTalkWnd/Normal/Background", "wait 1");
		Assert.DoesNotContain("P_NPCTalkWnd", UnityPlayer.Show());
	}

	// Hang-up, from its main-city building: the show space of the record's hang level (its level script shows the hang-up
	// window) with the level's hourly gains and the next level's needs, which the player's level does not meet for its
	// fight; the stand-in's fight list holds no fight yet; the
	// record's hang event shows its reward, and its claim brings the event row's reward once (the event leaves the record
	// and its button goes); its rule button shows the rule rows.
	[Fact]
	public void HangUpShowsTheRecordsLevelAndItsEventsReward()
	{
		StartGame();
		const string Hang = "P_GuaJiView/Anchors/";
		Play("tap GuaJi", "wait 10");
		Play("waitfor " + Hang + "Buttons/EventBtn", "wait 5");
		string hang = UnityPlayer.Show();
		Assert.Contains("YinBiNum \"360\"", hang);
		Assert.Contains("Power \"2000\"", hang);
		Assert.Contains("YinBiNum \"0\"", hang);
		Play("tap " + Hang + "TopRight/NextFloor/FightBtn", "wait 1");
		Assert.Contains("Content \"[FFFFFF]Your level is too low for the next camp.[-]\"", UnityPlayer.Show());
		Play("wait 10");
		Play("tap " + Hang + "Buttons/EventBtn", "wait 1");
		Assert.Contains("Desc \"Your servants found a purse by the road.\"", UnityPlayer.Show());
		Play("tap " + Hang + "GuanJiEventView/RewardBtn", "waitfor P_UIRewardShowView");
		string claimed = UnityPlayer.Show();
		Assert.Contains("ItemCountLabel \"1000\"", claimed);
		Assert.DoesNotContain("EventBtn", claimed);
		Play("tap " + Hang + "Buttons/RuleExplainBtn", "wait 5");
		Assert.Contains("Label2 \"Gains wait at the camp until you claim them; an event's reward can be claimed once.\"", UnityPlayer.Show());
	}

	// Hang-up at the camp before the last (HangStruct 2, whose next camp 3 is the last one) at the last camp's level: Fight
	// opens the formation for the last camp's fight, with no last-camp notice.
	[Fact]
	public void HangUpFightsTheLastCampFromTheCampBeforeIt()
	{
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "CurrentHangID 2\nLevel 30\n");
		string fight = GameData.PlayAgain("tap GuaJi", "waitfor P_GuaJiView/Anchors/TopRight/NextFloor/FightBtn", "wait 10",
			"tap P_GuaJiView/Anchors/TopRight/NextFloor/FightBtn", "wait 10", "show");
		Assert.DoesNotContain("This is the last camp.", fight);
		Assert.Contains("P_UIFormationWnd", fight);
	}

	// The union list: a union founded by one role is listed for a role of another account on the same run folder
	// (GameData.PlayAsSecondRole: the first role's guest bound to an account, then a new guest), who finds it by a
	// search, applies to it (the row turns to applied) and joins it by one key: the union's lobby. The union's hall at
	// level 2 (a row of the union's file) lets the maze's entry past its level check, to the maze's refresh notice, as the
	// union was made today; made long ago (another row), the maze opens on its spaces, a space on its detail, whose
	// rank nobody is on.
	[Fact]
	public void AUnionFoundedByOneRoleIsInAnotherRolesUnionList()
	{
		const string Union = "P_UIUnionWnd/Anchors/TitlePanel/";
		GameData.PlayFromMainCity("tap BangHui", "waitfor " + Union + "CreateUnionBtn", "tap " + Union + "CreateUnionBtn", "type " + Union + "CreateUnionPanel/createUnionNameInput Clan",
			"tap " + Union + "CreateUnionPanel/MakeSureCreateUnionBtn", "waitfor P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionNameLb");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "faction-T1.txt"), "tech 0 2 0\n");
		string second = GameData.PlayAsSecondRole("tap BangHui", "waitfor " + Union + "CreateUnionBtn", "wait 5", "show",
			"type " + Union + "SearchInput Cl", "tap " + Union + "SearchUnionBtn", "wait 5", "show", "tap " + Union + "dragPanel/gc/Template_0/btnApply", "wait 10", "show",
			"wait 50", "tap " + Union + "OneKeyEnterBtn", "waitfor P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionNameLb", "wait 30", "show",
			"wait 50", "tap P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionEnterGrid/EnterTemplateObj(Clone)#5", "wait 30", "show");
		Assert.Contains("lblName \"Clan\"", second);
		Assert.Contains("Content \"[FFFFFF]Unions found.[-]\"", second);
		Assert.Contains("Content \"[FFFFFF]Application sent.[-]\"", second);
		Assert.Contains("requestedMark", second);
		Assert.Contains("Content \"[FFFFFF]Welcome to the union![-]\"", second);
		Assert.Contains("UnionNameLb \"Clan\"", second);
		Assert.Contains("Content \"[FFFFFF]The maze opens at noon", second);
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "faction-T1.txt"), "created 0\n");
		string maze = GameData.PlayAgain("tap BangHui", "waitfor P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionNameLb", "wait 30",
			"tap P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionEnterGrid/EnterTemplateObj(Clone)#5", "waitfor P_UIFactionLevelChapter/Anchors/LevelGrid/3", "show",
			"tap P_UIFactionLevelChapter/Anchors/LevelGrid/1/LevelIcon", "tap P_UIFactionLevelChapter/Anchors/DetailPanel/rankBtnObj", "wait 5", "show");
		Assert.Contains("ChallengeLeftLabel \"3/3\"", maze);
		Assert.Contains("ProgressValueLb \"0%\"", maze);
		Assert.Contains("MainTitleLb \"Bandit camp\"", maze);
		Assert.Contains("Content \"[FFFFFF]No member has fought here yet.[-]\"", maze);
		Assert.DoesNotContain("Exception", maze);
	}

	// The player's founded union at hall level 2, made on an earlier day (rows of its file), so that its maze opens.
	static void FoundMazeUnion()
	{
		const string Union = "P_UIUnionWnd/Anchors/TitlePanel/";
		GameData.PlayFromMainCity("tap BangHui", "waitfor " + Union + "CreateUnionBtn", "tap " + Union + "CreateUnionBtn", "type " + Union + "CreateUnionPanel/createUnionNameInput Clan",
			"tap " + Union + "CreateUnionPanel/MakeSureCreateUnionBtn", "waitfor P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionNameLb");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "faction-T1.txt"), "tech 0 2 0\ncreated 0\n");
	}

	// From the union building into the maze, then the steps.
	static string[] IntoMaze(params string[] steps)
	{
		List<string> all = new List<string> { "tap BangHui", "waitfor P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionNameLb", "wait 30",
			"tap P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionEnterGrid/EnterTemplateObj(Clone)#5", "waitfor P_UIFactionLevelChapter/Anchors/LevelGrid/3" };
		all.AddRange(steps);
		return all.ToArray();
	}

	// The maze's Challenge with no challenge left (a FactionLeftCount 0 row in the founder's role file) buys one
	// (PlayerRequestBuyFactionFightCount): the count shows 1/3.
	[Fact]
	public void AMazeChallengeWithNoneLeftBuysOne()
	{
		const string Maze = "P_UIFactionLevelChapter/Anchors/";
		FoundMazeUnion();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "FactionLeftCount 0\n");
		string maze = GameData.PlayAgain(IntoMaze("tap " + Maze + "LevelGrid/1/LevelIcon", "tap " + Maze + "DetailPanel/challengeBtnObj", "wait 10", "show"));
		Assert.Contains("ChallengeLeftLabel \"1/3\"", maze);
		Assert.DoesNotContain("Exception", maze);
	}

	// The market building (JiShi) opens the store on its market tab: the record's market goods (NormalShopItemList) from
	// their shop rows, each with its price.
	[Fact]
	public void TheMarketBuildingListsTheRecordsGoods()
	{
		string printed = GameData.PlayFromMainCity("tap JiShi", "waitfor P_ArenaStore/Anchors/Board/PanelOptimise/gc/Template_1/NameTable/NameLabel", "show");
		Assert.Contains("LabelTitle \"Market\"", printed);
		Assert.Contains("NameLabel \"[ffffff]Herb[-]\"", printed);
		Assert.Contains("Price \"200\"", printed);
		Assert.Contains("NameLabel \"[ffffff]Exp pill[-]\"", printed);
	}

	// The rank building refuses the player file's level 12 with its opening level; at level 15 (a row of the role's own
	// file) it opens the level rank with the stand-in's answer, the player ranked first. Its other tabs, under their
	// captions, each list the stand-in's rows for their kind, the player's own entry first: hero power (the record's
	// strongest servant), the tower (the floor and the day it was reached), WuDaoHui's week wins, the round fight's
	// score, and the union copy's score rank (a player of no union has none).
	[Fact]
	public void TheRankBuildingRefusesBelowItsLevelAndOpensTheLevelRankAt15()
	{
		const string Tabs = "P_UIRankWnd/Anchors/AnchorCenter/TabContainer/TabGrid/Tab";
		string refused = GameData.PlayFromMainCity("tap Paihangbang", "wait 5", "show");
		Assert.Contains("Content \"[FFFFFF]Opens at level 15[-]\"", refused);
		Assert.DoesNotContain("P_UIRankWnd", refused);
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "Level 15\n");
		string rank = GameData.PlayAgain("tap Paihangbang", "waitfor P_UIRankWnd/Anchors/AnchorCenter/ScrollView/gc/1/NameLabel", "show",
			"tap " + Tabs + "2", "wait 10", "show", "tap " + Tabs + "4", "wait 10", "show", "tap " + Tabs + "5", "wait 10", "show",
			"tap " + Tabs + "6", "wait 10", "show", "tap " + Tabs + "7", "wait 10", "show");
		Assert.Contains("InfoLabel \"Level: 15\"", rank);
		Assert.Contains("MyRankLabel \"My rank: 1\"", rank);
		Assert.Matches("Tab4\\s+Label \"Tower\"", rank);
		Assert.Contains("TabInfoLabel2 \"Power: 600\"", rank);
		Assert.Contains("TabInfoLabel2 \"Reached: 2026-05-28\"", rank);
		Assert.Contains("InfoLabel \"Wins: 3\"", rank);
		Assert.Contains("InfoLabel \"Score: 300\"", rank);
		Assert.Contains("TabInfoLabel \"Union: \"", rank);
	}

	// Round fight: a score past the next tier (a row of the role's own file) turns Start into Rank up, which the stand-in
	// answers with the score's tier as the record's rank, and the stage window opens.
	[Fact]
	public void RoundFightRanksUpAtTheNextTiersScore()
	{
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), FiveServants + "RoundFightScore 1200\n");
		string printed = GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/CheLunZhanBtn", "waitfor P_UIRoundWnd/Anchors/PanelContent/BeginBtn", "wait 10",
			"show", "tap P_UIRoundWnd/Anchors/PanelContent/BeginBtn", "waitfor P_UIRoundStageWnd/Anchors/AnchorCenter/Bottom/StageName", "wait 5", "show");
		Assert.Contains("Label \"Rank up\"", printed);
		Assert.Contains("RoundFightRank 2", File.ReadAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt")));
	}

	// A round-fight score past the last tier's top (a row of the role's own file) is in no tier: the round-fight red dot
	// counts no reward, and the lobby opens with its power and money bar.
	[Fact]
	public void TheLobbyOpensWithARoundFightScorePastTheLastTier()
	{
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "RoundFightScore 10000\n");
		string printed = GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"wait 30", "show");
		Assert.DoesNotContain("P_ResourceLoadWnd", printed);
		Assert.Contains("CombatLabel \"1100\"", printed);
		Assert.Contains("P_UIMainBottom", printed);
	}

	// Round fight with a team of five (rows of the role's own file): the window shows the record's score and wins with the
	// stand-in's rank reply, and its rule rows; Start with no fights left buys one for the shown ingots; the bought
	// fight's search finds the server's other player (Back while searching asks first), the picks reveal both sides'
	// five, and the fight's five bouts, each a picked servant against a revealed rival, end in the result window; the
	// stand-in counts the won fight in the record.
	[Fact]
	public void ARoundFightIsFoughtToItsResult()
	{
		const string Round = "P_UIRoundWnd/Anchors/PanelContent/";
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), FiveServants);
		string printed = GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/CheLunZhanBtn", "waitfor " + Round + "AnchorLeft/MyInfo/RankSprite/RankWin 600", "wait 10",
			"show", "tap " + Round + "AnchorLeft/Panel/RuleBtn", "wait 5", "show", "tap P_RuleViewWnd/Anchors/Rule/Close", "wait 5", "tap " + Round + "BeginBtn", "wait 5", "show",
			"tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 10", "show", "tap " + Round + "BeginBtn", "wait 150", "show", "tap " + Back, "wait 5", "show",
			"tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnCancel", "waitfor P_UIRoundResultWnd 9000", "wait 60", "show");
		Assert.Contains("RankWin \"Unranked\"", printed);
		Assert.Contains("JifenLabel \"300/1000\"", printed);
		Assert.Contains("LabelWin \"3 won / 1 lost\"", printed);
		Assert.Contains("Label \"Round fight rules\"", printed);
		Assert.Contains("LabelContent \"Buy one more round fight for 30 ingots?\"", printed);
		Assert.Contains("LeftTimeLabel \"Fights left: 1/19\"", printed);
		Assert.Contains("RoleName \"Rival\"", printed);
		Assert.Contains("LabelContent \"Stop searching and leave the round fight?\"", printed);
		Assert.Contains("LabelWinResult \"5 won / 0 lost\"", printed);
		Assert.Contains("RoundTotalWinCount 4", File.ReadAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt")));
	}

	// The JiangHu lobby's tip panel switches its tabs and folds; the round-fight NPC (a bandit of the lobby's pool) opens
	// the round-fight window when tapped.
	[Fact]
	public void TheLobbyTipPanelSwitchesAndFoldsAndTheRoundFightNpcOpensItsWindow()
	{
		const string Tip = "P_UIJiangHuLobbyMainWnd/TipInfoPanel/";
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), FiveServants);
		string printed = GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"wait 30", "tap " + Tip + "QiYuTab", "wait 5", "show", "tap " + Tip + "FoldOutView/FoldInButton", "wait 5", "show",
			"tap " + Tip + "FoldInView/FoldOutButton", "wait 5", "tap GamePoolRootBasic/Monster_Bandit/Monster_Bandit#1", "waitfor P_UIRoundWnd/Anchors/PanelContent/BeginBtn 600");
		Assert.Matches("QiYuTab\\s+JudianTab\\s+QiYuPanel", printed);
		Assert.Matches("FoldInView\\s+FoldOutButton", printed);
	}

	// WuDaoHui with three wins today (a row of the role's own file): the daily box's reward window opens by itself with
	// its tier's reward, whose claim brings it (the window then shows it claimed); Fight opens the line-up, whose Fight
	// starts the match against the bracket's rival in the tournament's space; the rival's five beat the team of two, and
	// the loss opens the settlement window.
	[Fact]
	public void WuDaoHuisDailyBoxGivesItsRewardAndFightStartsTheMatch()
	{
		const string WuDao = "P_UIWuDaoHui/Anchors/";
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "WudaoDailyWinCount 3\n");
		string printed = GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WuDaoHuiBtn", "waitfor P_UIWudaoReward/Anchors/_rewardBtn", "wait 10", "show",
			"tap P_UIWudaoReward/Anchors/_rewardBtn", "waitfor P_UIWudaoReward/Anchors/_alreadyRewardedBtn", "tap P_UIWudaoReward/Anchors/BackgroundCover", "wait 5",
			"tap " + WuDao + "FightButton", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn",
			"waitfor P_UIRankSettleAccountWnd/Anchors/OkBtn 3000", "show");
		Assert.Contains("_titleLabel \"Novice daily box\"", printed);
		Assert.Contains("Label \"[ffffff]Gold[-]\"", printed);
		Assert.Contains("JinBi 6000", File.ReadAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt")));
		Assert.Contains("P_UIRankSettleAccountWnd", printed);
	}

	// WuDaoHui with a strong team (rows of the role's own file): the team beats the bracket's first rival, and the record
	// moves the bracket to the next rival's round and counts the win for the day and for the week.
	[Fact]
	public void AWonWuDaoHuiMatchMovesTheBracketToItsNextRivalAndCountsTheWins()
	{
		const string WuDao = "P_UIWuDaoHui/Anchors/";
		GameData.PlayFromMainCity();
		string role = Path.Combine(GameData.LastRun, "server", "role-T1.txt");
		File.AppendAllText(role, "ServantInPlayerPropertyList[0] BattleProperty.HPMax=50000 BattleProperty.PhyAttack=3000\n"
			+ "ServantInPlayerPropertyList[1] BattleProperty.HPMax=50000 BattleProperty.PhyAttack=3000\n");
		GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WuDaoHuiBtn", "waitfor " + WuDao + "FightButton",
			"tap " + WuDao + "FightButton", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 600");
		Assert.Contains("WuDaoScreen 1\nWudaoDailyWinCount 2\nWudaoWeekWinCount 4\n", File.ReadAllText(role));
	}

	// The JiangHu lobby's union button walks the player to the union steward (the lobby's NPC of the union type), whose
	// talk opens the union: the union list for a player of no union.
	[Fact]
	public void TheLobbyUnionButtonWalksToTheUnionStewardWhoseTalkOpensTheUnion()
	{
		string printed = GameData.PlayFromMainCity("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn",
			"waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"), "tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/BangpaiBtn",
			"waitfor P_UIUnionWnd/Anchors/TitlePanel/CreateUnionBtn 600", "show");
		Assert.Contains("Label \"Unions\"", printed);
	}

	// The union maze (the founder's union at hall level 2, made on an earlier day: rows of its file): a space's Challenge
	// takes its slot and opens the formation, whose Back frees it (a second Challenge opens it again) and whose Fight
	// enters the space (the in-fight window with its goals and the damage left, the boss's HP); felling the boss reaches
	// the damage goal and sends the result, the stand-in puts the damage on the space's progress with the player as its
	// last hitter and takes a challenge, which leads to the settlement: OK shows once a card is turned, its free card and
	// a bought one (20 ingots) show their rows' rewards; OK returns to the maze, where the felled space's box gives its
	// reward, and another space's Challenge and Fight load a second fight without a fault.
	[Fact]
	public void AMazeSpaceFoughtToItsResultShowsItsProgress()
	{
		const string Maze = "P_UIFactionLevelChapter/Anchors/", Cards = "tap P_UIRankSettleAccountWnd/Anchors/Rewards/TopLeft/RewardRoot/Root/Card";
		FoundMazeUnion();
		var errors = new StringWriter(); TextWriter console = Console.Error; Console.SetError(errors);
		string printed = GameData.PlayAgain(IntoMaze("tap " + Maze + "LevelGrid/1/LevelIcon",
			"wait 5", "tap " + Maze + "DetailPanel/challengeBtnObj", "wait 30", "show", "tap P_UIFormationWnd/Anchors/AnchorTopLeft/BackBtn", "wait 30",
			"tap " + Maze + "DetailPanel/challengeBtnObj", "wait 30", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 40", "show",
			"waitfor P_UIRankSettleAccountWnd/Anchors/Rewards/TopLeft/RewardRoot/Root/Card0 3000", "wait 100", "show", Cards + "0", "wait 30", Cards + "1", "wait 30", "show",
			"tap P_UIRankSettleAccountWnd/Anchors/OkBtn", "waitfor " + Maze + "LevelGrid/3", "wait 30", "show", "tap " + Maze + "LevelGrid/1/RewardBox", "wait 30", "show",
			"tap " + Maze + "LevelGrid/3/LevelIcon", "wait 5", "tap " + Maze + "DetailPanel/challengeBtnObj", "wait 30", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 40"));
		Console.SetError(console);
		Assert.Contains("PrepareCDLb \"Fight within 300 s\"", printed);
		Assert.Matches("Task0\\s+NameLabel \"Win the battle\"", printed);
		Assert.Matches("Avatar\\s+UI Root", printed);
		Assert.Contains("NameLabel \"Damage left: 4000\"", printed);
		Assert.Contains("Label \"[ffffff]Herb[-]\"", printed);
		Assert.Matches("Label \"\\[ffffff\\]Gold\\[-\\]\"\\s+P_UICommonItemHead\\S+\\s+ItemRankBg\\s+IconTexture\\s+ItemCountLabel \"5000\"", printed);
		Assert.Contains("Label \"280\"", printed);
		Assert.Contains("ProgressValueLb \"100%\"", printed);
		Assert.Contains("TheLastShotManNameLb \"Hero01\"", printed);
		Assert.Contains("ChallengeLeftLabel \"2/3\"", printed);
		Assert.Matches("ItemCountLabel \"1000\"\\s+SuiPian\\s+ItemNameLabel \"\\[ffffff\\]Gold\\[-\\]\"", printed);
		Assert.DoesNotContain("Exception", printed + errors);
	}

	// A maze fight's cards: the free card turned, a bought card's answer still on its way when the turned card is tapped
	// again: the bought card shows its reward (Gold), and the free card keeps its own (Herb).
	[Fact]
	public void ATurnedCardTappedWhileABoughtOneIsPendingLeavesItsRewardOnTheBoughtCard()
	{
		const string Maze = "P_UIFactionLevelChapter/Anchors/", Cards = "tap P_UIRankSettleAccountWnd/Anchors/Rewards/TopLeft/RewardRoot/Root/Card";
		FoundMazeUnion();
		string printed = GameData.PlayAgain(IntoMaze("tap " + Maze + "LevelGrid/1/LevelIcon", "wait 5", "tap " + Maze + "DetailPanel/challengeBtnObj",
			"wait 30", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "waitfor P_UIRankSettleAccountWnd/Anchors/Rewards/TopLeft/RewardRoot/Root/Card0 3000",
			"wait 100", Cards + "0", "wait 30", Cards + "1", Cards + "0", "wait 30", "show"));
		Assert.Matches("Card0\\s+Effect_Card\\s+Container\\s+Label \"\\[ffffff\\]Herb\\[-\\]\"", printed);
		Assert.Matches("Card1\\s+Effect_Card\\s+Container\\s+Label \"\\[ffffff\\]Gold\\[-\\]\"", printed);
	}

	// The archer alone (the swordsman tapped out) loses in the maze: in the damage space his damage is on the space's
	// progress and his score on its rank (only members who scored); in the remaining-enemies space (Thunder hall) the
	// lost fight reports the enemies left (323), on which the settlement opens.
	[Fact]
	public void AMazeFightLostByTheArcherAloneShowsHisDamage()
	{
		const string Maze = "tap P_UIFactionLevelChapter/Anchors/", Head = "tap P_UIFormationWnd/Anchors/AnchorBottom/HeadPanel/Grid/";
		FoundMazeUnion();
		Func<string, string[]> lose = space => IntoMaze(Maze + "LevelGrid/" + space + "/LevelIcon",
			"wait 5", Maze + "DetailPanel/challengeBtnObj", "wait 30", Head + "1001", "wait 5", Head + "1002", "wait 5", Head + "1002", "wait 5",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "waitfor P_UIRankSettleAccountWnd/Anchors/Rewards/TopLeft/RewardRoot/Root/Card0 3000", "wait 100",
			"tap P_UIRankSettleAccountWnd/Anchors/Rewards/TopLeft/RewardRoot/Root/Card0", "wait 30", "tap P_UIRankSettleAccountWnd/Anchors/OkBtn",
			"waitfor P_UIFactionLevelChapter/Anchors/LevelGrid/3", "wait 30");
		List<string> steps = new List<string>(lose("1")) { Maze + "LevelGrid/1/LevelIcon", "wait 10", Maze + "DetailPanel/rankBtnObj", "wait 30", "show" };
		string damage = GameData.PlayAgain(steps.ToArray());
		string dealt = System.Text.RegularExpressions.Regex.Match(damage, "CompletedValue \"([1-9][0-9]*)/4000\"").Groups[1].Value;
		Assert.NotEmpty(dealt);
		Assert.Contains("rankConditionValueLb \"" + dealt + "\"", damage);
		Assert.DoesNotContain("Exception", damage);
		Assert.DoesNotContain("Exception", GameData.PlayAgain(lose("3")));
	}
}
