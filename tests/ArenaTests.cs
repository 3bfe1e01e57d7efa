using System;
using System.IO;
using UnityEngine;
using Xunit;

// The arena, round-fight and tower side windows, reached from the start (a guest login, a named role, the main
// window) with the game server stand-in answering from the player file. The arena and the tower are entered by a tap on
// their main-city buildings, as the lobby tests do; the tower also from the seven-day window's tower target.
public class ArenaTests : IDisposable
{
	const string Main = "P_UIMain/Anchors/";
	const string Back = "P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn";
	const string CreateBtn = "P_CreateRoleName/Anchors/Board/Buttons/CreateBtn";
	const string RoleName = Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";
	const string Sport = "P_UISport/Anchors/";

	public ArenaTests() { GameData.Restart(); }
	public void Dispose() { GameData.Restart(); Environment.SetEnvironmentVariable("GAME_RUN", null); }

	/// <summary>From the start to the main window as a new guest; with rows, the role's own file in the run folder
	/// (applied after the player file) gets them and the stored guest logs in again past the bind tip.</summary>
	static void StartGame(string roleRows = null)
	{
		Environment.SetEnvironmentVariable("GAME_RUN", Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")));
		GameData.Use();
		UnityPlayer.StartScene();
		Play("wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton");
		for (int frame = 0; frame < 900 && GameObject.Find(CreateBtn) == null && GameObject.Find(RoleName) == null; frame++) EngineLoop.Step();
		if (GameObject.Find(CreateBtn) != null) Play("wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input Hero01", "tap " + CreateBtn);
		Play("waitfor " + RoleName, "wait 30");
		if (roleRows == null) return;
		File.AppendAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_RUN"), "server", "role-T1.txt"), roleRows);
		GameData.Restart();
		GameData.Use();
		UnityPlayer.StartScene();
		const string Bind = "P_LoginWnd/Anchors/AnchorCenter/LoginWnd/BindGuestTip/btn_Delay";
		Play("wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
			"waitfor " + Bind, "tap " + Bind, "waitfor " + RoleName, "wait 30");
	}

	static string Play(params string[] steps)
	{
		string printed = "";
		foreach (string step in steps) printed += UnityPlayer.Perform(step);
		return printed;
	}

	// Arena: the rank-reward window lists the reward rows past the first with the record's best and current rank; the
	// row the best rank reaches is claimed and the stand-in's record update marks it taken, the current rank's reward
	// still with one count bar. The player's own row's fight-record button lists the record's past fights, newest first.
	// A bought fight raises the fights left; a second buy is past VIP 0's cap and points to the next VIP level.
	[Fact]
	public void ArenaRewardsRecordsAndBoughtFights()
	{
		StartGame();
		Play("tap JingJiChang", "wait 10");
		Play("waitfor " + Sport + "dragPanel/gc/Template_0/RankText");
		Play("tap " + Sport + "AnchorBottomLeft/Group/RewardBtn", "waitfor P_PvpReward/Anchors/CurrentRankLabel", "wait 5");
		string reward = UnityPlayer.Show();
		Assert.Contains("RankLabel \"Rank 200\"", reward);
		Assert.Contains("HighestRankLabel \"120\"", reward);
		Play("tap P_PvpReward/Anchors/dragPanel/gc/Template_2/RewardButton", "wait 10");
		string claimed = UnityPlayer.Show();
		Assert.Contains("RewardedLabel", claimed);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(claimed, "GridBlackBGTemp\\(Clone\\)"));
		Assert.DoesNotContain(" RewardButton\n", claimed);
		Play("tap " + Back, "wait 5");

		Play("tap " + Sport + "dragPanel/gc/Template_0/HistoryButton", "waitfor P_ArenaFightRecord/Anchors/Board/Panel/Grid", "wait 5");
		string records = UnityPlayer.Show();
		Assert.True(records.IndexOf("Name \"Wanderer\"") < records.IndexOf("Name \"Swordsman\""));
		Assert.Contains("Rank \"[00ff00]5[-]\"", records);
		Play("tap P_ArenaFightRecord/Anchors/Board/Close", "wait 5");

		Play("tap " + Sport + "Board/MyInfo/Aocao_Challenge/BuyNumBtn", "wait 5");
		Assert.Contains("SurplusNum \"4/5\"", UnityPlayer.Show());
		Play("tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 10");
		Play("tap " + Sport + "Board/MyInfo/Aocao_Challenge/BuyNumBtn", "wait 5");
		string bought = UnityPlayer.Show();
		Assert.Contains("SurplusNum \"5/5\"", bought);
		Assert.Contains("VipLabelDes \"Reach VIP 1\"", bought);
	}

	// Arena: the rule and rival panels stay closed until asked; Explain shows the rule's rows and its Close closes it;
	// Adjust opens the defence line-up (SpaceServantStruct 213), whose Save is answered and goes back to the arena.
	[Fact]
	public void ArenaExplainAndDefenceLineUp()
	{
		StartGame();
		Play("tap JingJiChang", "waitfor " + Sport + "dragPanel/gc/Template_0/RankText", "wait 5");
		Assert.DoesNotContain("MyRankInfo", UnityPlayer.Show());
		Play("tap " + Sport + "AnchorTopLeft/ExplainBtn", "wait 5");
		string rule = UnityPlayer.Show();
		Assert.Contains("Label \"Daily fights\"", rule);
		Assert.Contains("Rank \"Rank 5\"", rule);
		Play("tap " + Sport + "Rule/Close", "wait 5", "tap " + Sport + "AnchorBottomLeft/Group/AdjustBtn", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/SaveBtn", "wait 10");
		Assert.Contains("NameLabel \"[00ff00]Archer[-]\"", UnityPlayer.Show());
		Play("tap P_UIFormationWnd/Anchors/AnchorBottomRight/SaveBtn", "waitfor " + Sport + "AnchorTopLeft/ExplainBtn", "wait 10");
		Assert.DoesNotContain("P_UIFormationWnd", UnityPlayer.Show());
		Assert.DoesNotContain("MyRankInfo", UnityPlayer.Show());
	}

	// Round fight, from the JiangHu lobby (a team of five, rows of the role's own file): the first tier box of the win-count bar opens its week reward (the tier the
	// record's score reaches), whose claim the stand-in marks taken, so the box then shows it claimed; the reward
	// button opens the stage window with the tiers' rows, and a tapped stage shows its name and reward.
	[Fact]
	public void RoundFightTierRewardsAndStages()
	{
		const string Round = "P_UIRoundWnd/Anchors/";
		GameData.PlayFromMainCity();
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), LobbyTests.FiveServants);
		string printed = GameData.PlayAgain("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor " + RoleName.Replace("P_UIMain/", "P_UIJiangHuLobbyMainWnd/"),
			"tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/CheLunZhanBtn", "waitfor " + Round + "PanelContent/AnchorLeft/MyInfo/RankSprite/RankWin", "wait 10",
			"tap " + Round + "AnchorBottomRight/Panel/WinCountBar/Grid/WinCountReward(Clone)", "waitfor P_UIRoundReward/Anchors/AnchorCenter/StageTip", "wait 5", "show",
			"tap P_UIRoundReward/Anchors/AnchorCenter/NormalButtonPanel/RewardBtn", "wait 10",
			"tap " + Round + "AnchorBottomRight/Panel/WinCountBar/Grid/WinCountReward(Clone)", "waitfor P_UIRoundReward/Anchors/AnchorCenter/StageTip", "wait 5", "show",
			"tap P_UIRoundReward/Anchors/Cover/Background", "wait 5",
			"tap " + Round + "PanelContent/AnchorLeft/Panel/RewardBtn", "waitfor P_UIRoundStageWnd/Anchors/AnchorCenter/Bottom/StageName", "wait 5", "show",
			"tap P_UIRoundStageWnd/Anchors/AnchorCenter/StageList/Stage3", "wait 5", "show");
		Assert.Contains("StageTip \"Bronze week chest\"", printed);
		Assert.Contains("ItemCountLabel \"1000\"", printed);
		Assert.Contains("Label \"Claimed\"", printed);
		Assert.Contains("StageName \"Silver\"", printed);
		Assert.Contains("StageLabel \"Score 5000\"", printed);
		Assert.Contains("WinCountLabel \"300\"", printed);
		Assert.Contains("StageName \"Jade\"", printed);
	}

	// Tower: the line-up places show the record's tower line-up (places past the player's level locked, no stray ship
	// panel); a place opens the line-up window with the record's servants, where one leaves the line-up and its place
	// empties. The reset's price is asked and the stand-in takes it and the run back to floor 1 (one reset fewer left);
	// the sweep window then offers the record's floors, and a normal sweep past them is refused with the code's notice.
	[Fact]
	public void TowerLineUpResetAndSweep()
	{
		StartGame();
		const string Cells = "P_UITowerEntranceWnd/Anchors/AnchorBottomRight/FormationContainer/";
		Play("tap ShiLian", "wait 10");
		string tower = UnityPlayer.Show();
		Assert.Contains("RoleLevelLabel \"10\"", tower);
		Assert.Contains("TipLabel \"Opens at level 15\"", tower);
		Assert.DoesNotContain("SweepAlertPanel", tower);
		Assert.DoesNotContain("_ParentFormationShipWnd", tower);
		Play("tap P_UITowerEntranceWnd/Anchors/AnchorTopLeft/RuleBtn", "wait 5");
		Assert.Contains("Label2 \"Floors won with three stars can be swept, straight to their rewards.\"", UnityPlayer.Show());
		Play("tap P_RuleViewWnd/Anchors/Rule/Close", "wait 5", "tap P_UITowerEntranceWnd/Anchors/AnchorBottomLeft/ScrollView/gc/Template_1/Container1", "wait 5");
		Assert.Contains("Label \"First-clear reward\"\n", UnityPlayer.Show().Replace("\r", ""));
		Assert.Contains("ItemCountLabel \"1500\"", UnityPlayer.Show());
		Play("tap P_UILevelReward/Anchors/AnchorCenter/P_UIPanel/CloseBtn", "wait 5");
		Play("tap " + Cells + "Cell0", "waitfor P_UIFormationPopUpWnd/Anchors/AnchorCenter/P_UIPanel/CloseBtn", "wait 5");
		string lineUp = UnityPlayer.Show();
		Assert.Contains("NameLabel \"Archer\"", lineUp);
		Assert.Contains("Label \"In line-up\"", lineUp);
		Play("tap P_UIFormationPopUpWnd/Anchors/AnchorCenter/ScrollView/UIGrid/1002/LevaveBtn", "wait 5");
		Assert.NotNull(GameObject.Find("P_UIFormationPopUpWnd/Anchors/AnchorCenter/ScrollView/UIGrid/1002/EnterBtn"));
		Play("tap P_UIFormationPopUpWnd/Anchors/AnchorCenter/P_UIPanel/CloseBtn", "wait 10");
		Play("tap " + Cells + "ResetBtn", "waitfor P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 2");
		Assert.NotNull(GameObject.Find(Cells + "Cell1/AddIcon"));
		Assert.Contains("LabelContent \"Spend 50 ingots to reset? (1 resets left)\"", UnityPlayer.Show());
		Play("tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 30");
		Assert.Equal(250, (int)Player.LocalPlayer.Property.YuanBao.Value);
		Play("tap " + Cells + "SweepBtn", "wait 5");
		string sweep = UnityPlayer.Show();
		Assert.Contains("RemainCountLabel \"Resets left: 0\"", sweep);
		Assert.Contains("TitleLabel \"Sweep up to floor 1\"", sweep);
		Play("tap P_UITowerEntranceWnd/Anchors/AnchorCenter/SweepAlertPanel/SweepBtn", "wait 5");
		Assert.Contains("Content \"[FFFFFF]Nothing to sweep yet.[-]\"", UnityPlayer.Show());
	}

	const string Cells = "P_UITowerEntranceWnd/Anchors/AnchorBottomRight/FormationContainer/";

	/// <summary>The tower window by taps: the seven-day window's tower target (the player file's), whose go opens it.</summary>
	static void TowerByTaps()
	{
		Play("tap " + Main + "AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template_2/BtnGet", "wait 20");
	}

	// Tower, a lost floor: the role's record gives its two heroes next to no attack and life, so floor 2's bandit beats them;
	// when both are dead the level script sends the floor's result, the stand-in answers the loss (0) and the client
	// opens the settlement window of a lost fight, whose OK leads back to the tower window alone (the level script hid
	// the tower's battle panel on the loss).
	[Fact]
	public void TowerFloorLostOpensTheSettlementWindow()
	{
		StartGame("ServantInPlayerPropertyList[0] BattleProperty.PhyAttack=1 BattleProperty.HPMax=1\nServantInPlayerPropertyList[1] BattleProperty.PhyAttack=1 BattleProperty.HPMax=1\n");
		TowerByTaps();
		Play("tap " + Cells + "FightBtn", "waitfor P_UIRankSettleAccountWnd/Anchors/OkBtn 3000");
		Assert.Equal(cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL, cGameChiefDispatcher.mSellteMode);
		for (int i = 0; i < 30 && cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE; i++) Play("wait 10");
		Play("tap P_UIRankSettleAccountWnd/Anchors/OkBtn", "waitfor " + Cells + "FightBtn 600");
		Assert.DoesNotContain("P_UITowerBattleWnd", UnityPlayer.Show());
	}

	// Tower, the run goes on: after the reset the run starts at floor 1; its win is a per-floor result (floor 2 has a
	// wave), so the level script opens the floor's chest (the reward window with its first reward), whose close starts
	// the next floor with its banner; floor 2 is the run's last wave, so its win ends the run in the result window.
	[Fact]
	public void TowerRunGoesOnFromAWonFloorToTheNext()
	{
		StartGame();
		TowerByTaps();
		Play("tap " + Cells + "ResetBtn", "waitfor P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 2");
		Play("tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 30");
		Play("tap " + Cells + "FightBtn", "waitfor P_UIRewardShowView/Anchors/Cover/Close 3000", "wait 60");
		Assert.Contains("ItemCountLabel \"1000\"", UnityPlayer.Show());
		Play("tap P_UIRewardShowView/Anchors/Cover/Close", "waitfor P_UITowerBattleStartTipWnd/Anchors/AnchorCenter/BattleStartContainer 300");
		Assert.Contains("ProgressLabel \"Floor 2\"", UnityPlayer.Show());
		Play("waitfor P_UIBattleResultWnd 3000", "wait 100");
		Assert.Equal(cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY, cGameChiefDispatcher.mSellteMode);
		Assert.Contains("TowerTitle", UnityPlayer.Show());
	}

	// Ranks: the tower's rank window lists the player's own row; a tapped row asks for that player's team, which the
	// stand-in finds as a role of the run folder and answers with its servants, and the rank window opens the team view.
	[Fact]
	public void RankRowOpensThePlayersTeam()
	{
		StartGame();
		TowerByTaps();
		Play("tap P_UITowerEntranceWnd/Anchors/AnchorBottomLeft/RankingBtn", "waitfor P_UIRankWnd/Anchors/AnchorCenter/ScrollView/gc/1/NameLabel");
		Play("tap P_UIRankWnd/Anchors/AnchorCenter/ScrollView/gc/1", "waitfor P_ServantViewWnd/Anchors/AnchorTopLeft/BackBtn 300", "wait 10");
		string team = UnityPlayer.Show();
		Assert.Contains("NameLabel \"[00ff00]Swordsman[-]\"", team);
		Assert.Contains("LevelLabel \"Lv12\"", team);
	}

	// Tower sweep: the role's record (VIP 2, whose sweep reaches the highest cleared floor) has cleared floors 1 to 3
	// and stands at floor 1; the sweep is answered with a round a floor and the run past them, and the sweep window
	// plays them. Its close counts the buff floor swept (floor 3) and opens the buff window with the record's offer
	// and stars; buying it is answered in the record (bought, its stars paid) with the code's notice.
	[Fact]
	public void TowerSweepOpensTheBuffWindow()
	{
		StartGame("VIPLevel 2\nCraftBattlePropertyList[1] EnemyIndex=1 LeftStarCount=3\nCraftSpacePropertyList[2] MaxStar=3\n" +
			"CraftSpacePropertyList[3] MaxStar=3\nCraftBuyBufferList[1] BufferID=1 BufferState=0\n");
		TowerByTaps();
		Play("tap " + Cells + "SweepBtn", "wait 5");
		Assert.Contains("TitleLabel \"Sweep up to floor 3\"", UnityPlayer.Show());
		Play("tap P_UITowerEntranceWnd/Anchors/AnchorCenter/SweepAlertPanel/SweepBtn", "waitfor P_UILevelSweepWnd/Anchors/AnchorCenter/ConfirmBtn 900", "wait 5");
		string rounds = UnityPlayer.Show();
		Assert.Contains("RoundLabel \"Floor 3\"", rounds);
		Assert.Contains("ItemCountLabel \"1000\"", rounds);
		Play("tap P_UILevelSweepWnd/Anchors/AnchorCenter/ConfirmBtn", "waitfor P_UITowerBuffWnd/Anchors/AnchorTopLeft/BackBtn 300", "wait 10");
		string buff = UnityPlayer.Show();
		Assert.Contains("DescLabel \"Attack +10%\"", buff);
		Assert.Contains("AssetStarLabel \"3\"", buff);
		Play("tap P_UITowerBuffWnd/Anchors/AnchorRight/Grid/BuffPrefab(Clone)/BuyBtn", "wait 5");
		string bought = UnityPlayer.Show();
		Assert.Contains("Content \"[FFFFFF]Buff bought.[-]\"", bought);
		Assert.Contains("AssetStarLabel \"1\"", bought);
		Assert.Equal(4, AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty().EnemyIndex.Value);
		// A second buy of the bought buff gets the code's notice; the refresh takes its price and offers the shipped buffs.
		Play("wait 60", "tap P_UITowerBuffWnd/Anchors/AnchorRight/Grid/BuffPrefab(Clone)/BuyBtn", "wait 5");
		Assert.Contains("Content \"[FFFFFF]This buff is bought already.[-]\"", UnityPlayer.Show());
		Play("tap P_UITowerBuffWnd/Anchors/AnchorRight/RefreshContainer/RefreshBtn", "wait 5");
		string refreshed = UnityPlayer.Show();
		Assert.Contains("AssetGoldLabel \"280\"", refreshed);
		Assert.Contains("NameLabel \"Iron skin\"", refreshed);
		Assert.DoesNotContain("TipIcon", refreshed);
	}
}
