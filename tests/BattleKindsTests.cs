using System;
using System.IO;
using UnityEngine;
using Xunit;

// The other battle kinds from the start (a guest login, a named role, the main window), each through its window, the
// stand-in's entry answer, the fight of the game's own AI and FSMs, the result the client sends and the stand-in's
// answer that the client's result window reads.
public class BattleKindsTests : IDisposable
{
	const string Main = "P_UIMain/Anchors/";
	const string CreateBtn = "P_CreateRoleName/Anchors/Board/Buttons/CreateBtn";
	const string RoleName = Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";
	const string Boss = "P_UIWorldBossWnd/Anchors/PanelContent/";

	public BattleKindsTests() { GameData.Restart(); }
	public void Dispose() { GameData.Restart(); Environment.SetEnvironmentVariable("GAME_RUN", null); }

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

	/// <summary>From the main window through the lobby's boss button to the world boss window.</summary>
	static void OpenTheBossWindow()
	{
		Play("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuLobbyBtn", "waitfor P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WorldBossBtn",
			"tap P_UIJiangHuLobbyMainWnd/Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WorldBossBtn", "waitfor " + Boss + "AnchorRight/TweenPos/BeginBtn");
	}

	static string Play(params string[] steps)
	{
		string printed = "";
		foreach (string step in steps) printed += UnityPlayer.Perform(step);
		return printed;
	}

	/// <summary>Runs frames until the dispatcher is in that state (at most the frames given).</summary>
	static void Until(cGameChiefDispatcher.MainState state, int frames)
	{
		for (int n = 0; n < frames && cGameChiefDispatcher.Instance.State != state; n += 10) Play("wait 10");
	}

	// The arena: the rival of the stand-in's list (www/rival.txt) is challenged from its row, the formation's fight asks
	// the stand-in, whose answer enters the arena with the rival's defence line-up; the heroes and the rival's servants
	// fight through their AI and skills, the arena's FSM sends the result when the rival's group has fallen, and the
	// stand-in's answer opens the arena result window with both players at their ranks.
	[Fact]
	public void ArenaChallengeFightsTheRivalToTheResultWindow()
	{
		StartGame();
		Play("tap JingJiChang", "wait 10");
		Play("waitfor P_UISport/Anchors/dragPanel/gc/Template_1/ChallengeButton", "wait 5");
		Assert.Contains("PlayerNameLabel \"Rival\"", UnityPlayer.Show());
		Play("tap P_UISport/Anchors/dragPanel/gc/Template_1/ChallengeButton", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn");
		Until(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, 300);
		Play("wait 30");
		Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, cGameChiefDispatcher.Instance.State);
		Assert.NotNull(cCharacterManager.Instance.GetCharacterInAllGroup(1600001));
		// The rival's servants fight back through their own AI: the heroes' HP falls.
		Play("wait 120");
		Assert.Contains(new ulong[] { 1, 2 }, id => cCharacterManager.Instance.GetCharacterInAllGroup(id).HP < cCharacterManager.Instance.GetCharacterInAllGroup(id).MaxHP);
		Until(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, 1800);
		string result = UnityPlayer.Show();
		Assert.Contains("P_UIArenaBestRankView", result);
		Assert.Contains("NameLabel \"Rival\"", result);
		Assert.Contains("Label \"Rank 121\"", result);
	}

	// The world boss: its opening hours (ConstValue, the whole day) let the JiangHu lobby's button walk the player to the
	// world boss NPC, whose talk asks for the boss (ReqWorldBossData) and opens the window with the stand-in's boss; its
	// fight (ReqPkWorldBoss) loads the boss's space, the heroes and the boss fight, and leaving the fight sends the damage
	// dealt, which comes back in the result window; back at the boss window, its rank lists the role with that damage, the
	// HP bar shows the boss's HP left, the rank window lists the role, and Sweep deals the best fight again.
	[Fact]
	public void WorldBossFromTheLobbyButtonToItsResult()
	{
		StartGame();
		OpenTheBossWindow();
		Play("wait 30");
		Assert.Contains("bossNameLabel \"Mountain King\"", UnityPlayer.Show());
		Play("tap " + Boss + "AnchorRight/TweenPos/BeginBtn", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn");
		Until(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, 300);
		Play("wait 30");
		Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, cGameChiefDispatcher.Instance.State);
		Assert.NotNull(cCharacterManager.Instance.GetCharacterInAllGroup(105010001));
		Play("wait 400", "tap P_BattleWnd/Anchors/AnchorTopLeft/TopLeftContainer/ExitBtn", "wait 10", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm");
		Until(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, 1800);
		Play("wait 30");
		string result = UnityPlayer.Show();
		Assert.Contains("P_UIBattleResultWnd", result);
		// The damage the fight dealt, as the client sent it and the stand-in's answer returned it.
		string damage = System.Text.RegularExpressions.Regex.Match(result, "HurtNumLabel \"([1-9][0-9]*)\"").Groups[1].Value;
		Assert.NotEmpty(damage);
		// Continue goes back to the boss window, whose rank lists the role with that damage (the stand-in keeps the fight).
		Play("tap P_UIBattleResultWnd/Anchors/AnchorCenter/ButtonContinue", "waitfor " + Boss + "AnchorRight/TweenPos/BeginBtn 300", "wait 30");
		string rank = UnityPlayer.Show();
		Assert.Contains("LabelName \"Hero01\"\n                      LabelNum \"" + damage + "\"", rank.Replace("\r", ""));
		Assert.Contains("LabelMyDmNum \"" + damage + "\"", rank);
		Assert.Contains("Labelblood \"" + (int)((4000 - int.Parse(damage)) / 4000f * 100) + "%\"", rank);
		Play("tap " + Boss + "AnchorLeft/TweenPos/Panel/RankBtn", "wait 30");
		Assert.Contains("InfoLabel \"Merit: " + damage + "\"", UnityPlayer.Show());
		Play("tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "waitfor " + Boss + "AnchorRight/TweenPos/SweepBtn 300", "tap " + Boss + "AnchorRight/TweenPos/SweepBtn", "wait 60");
		Assert.Contains("HurtNumLabel \"" + damage + "\"", UnityPlayer.Show());
		// After today's fight the first-fight check is false.
		var first = new HutongGames.PlayMaker.Actions.IsFirstFightWorldBoss { IsFirstFight = new HutongGames.PlayMaker.FsmBool() };
		first.OnEnter();
		Assert.False(first.IsFirstFight.Value);
	}

	// The world boss fought by the archer alone (the swordsman tapped out, the archer tapped into the first place): the
	// archer falls, the level script sends the lost result with the damage dealt, the result window shows it, and the
	// boss window shows it after.
	[Fact]
	public void WorldBossLostByTheArcherAloneShowsTheDamageDealt()
	{
		StartGame();
		const string Head = "tap P_UIFormationWnd/Anchors/AnchorBottom/HeadPanel/Grid/";
		OpenTheBossWindow();
		Play("wait 30",
			"tap " + Boss + "AnchorRight/TweenPos/BeginBtn", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30", Head + "1001", "wait 5",
			Head + "1002", "wait 5", Head + "1002", "wait 5", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn",
			"waitfor P_UIBattleResultWnd/Anchors/AnchorCenter/ButtonContinue 3600", "wait 30");
		string damage = System.Text.RegularExpressions.Regex.Match(UnityPlayer.Show(), "HurtNumLabel \"([1-9][0-9]*)\"").Groups[1].Value;
		Assert.NotEmpty(damage);
		Play("tap P_UIBattleResultWnd/Anchors/AnchorCenter/ButtonContinue", "waitfor " + Boss + "AnchorRight/TweenPos/BeginBtn 300", "wait 30");
		Assert.Contains("LabelMyDmNum \"" + damage + "\"", UnityPlayer.Show());
	}

	// Another role's fight kept while the boss window is open (a line of server/world-boss.txt) comes as the window's next
	// damage notice, and the HP bar falls to the boss's HP left, 2000 of 4000.
	[Fact]
	public void WorldBossHpBarFallsWithAFightWhileTheWindowIsOpen()
	{
		StartGame();
		OpenTheBossWindow();
		Play("wait 30");
		Assert.Contains("Labelblood \"100%\"", UnityPlayer.Show());
		File.AppendAllText(Path.Combine(Application.persistentDataPath, "server", "world-boss.txt"), "1000009\tRival\t2000\t12\t1001\t500\n");
		Assert.Contains("Labelblood \"50%\"", Play("wait 180", "show"));
	}

	// Twenty kept fights of another role (server/world-boss.txt) come as the boss window's damage notice, whose hits pop up
	// one a second; a fight started before they all showed leaves the rest behind, and back at the window the next notice,
	// the player's own fight, still pops up with its damage.
	[Fact]
	public void WorldBossDamageNoticesPopUpAgainAfterAFight()
	{
		StartGame();
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "server", "world-boss.txt"), string.Concat(System.Linq.Enumerable.Repeat("1000009\tRival\t50\t12\t1001\t500\n", 20)));
		OpenTheBossWindow();
		Play("wait 60");
		Assert.Contains("Label \"-50\"", UnityPlayer.Show());
		Play("tap " + Boss + "AnchorRight/TweenPos/BeginBtn", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn");
		Until(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, 300);
		Play("wait 400", "tap P_BattleWnd/Anchors/AnchorTopLeft/TopLeftContainer/ExitBtn", "wait 10", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm");
		Until(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, 1800);
		string damage = System.Text.RegularExpressions.Regex.Match(Play("wait 30", "show"), "HurtNumLabel \"([1-9][0-9]*)\"").Groups[1].Value;
		Assert.NotEmpty(damage);
		string back = Play("tap P_UIBattleResultWnd/Anchors/AnchorCenter/ButtonContinue", "waitfor " + Boss + "AnchorRight/TweenPos/BeginBtn 300",
			"wait 15", "show", "wait 15", "show", "wait 15", "show", "wait 15", "show");
		Assert.Contains("Label \"-" + damage + "\"", back);
	}

	// The world boss window before a fight: its rule's rows, the grey Sweep's notice, and the reward window's merit goals
	// (TaskStruct 7201-7205, the record's daily goals) with their reward items.
	[Fact]
	public void WorldBossRuleSweepNoticeAndRewardGoals()
	{
		StartGame();
		OpenTheBossWindow();
		Play("wait 30",
			"tap " + Boss + "AnchorLeft/TweenPos/Panel/RuleBtn", "wait 10");
		Assert.Contains("Label \"World boss rules\"", UnityPlayer.Show());
		Play("tap P_RuleViewWnd/Anchors/Rule/Close", "wait 5", "tap " + Boss + "AnchorRight/TweenPos/SweepBtnForGray", "wait 3");
		Assert.Contains("Fight the boss once today before you sweep.", UnityPlayer.Show());
		// No damage today: the boss FSM's first-fight check says so.
		var first = new HutongGames.PlayMaker.Actions.IsFirstFightWorldBoss { IsFirstFight = new HutongGames.PlayMaker.FsmBool() };
		first.OnEnter();
		Assert.True(first.IsFirstFight.Value);
		Play("wait 60", "tap " + Boss + "AnchorLeft/TweenPos/Panel/RewardBtn", "wait 20");
		string goals = UnityPlayer.Show();
		Assert.Contains("LabelName \"Merit\"\n                      LabelGxNum \"1000\"\n                      LabelCurNum \"(0/1000)\"", goals.Replace("\r", ""));
		Assert.Contains("ItemCountLabel \"2000\"", goals);
	}

	// An activity space (a tap on the "JiangHuFengYun" building opens the activity window): the activity of the rows
	// (ActivitySpace 1, its space 303) with the record's tries; Challenge opens the formation, whose fight opens the
	// invite-aid window; its start enters the space (EnterActivitySpace) with the stand-in's NPCs, the heroes beat the
	// guards through the level script, and the stand-in's OnActivityBattleResult opens the activity result window.
	[Fact]
	public void ActivitySpaceFromTheActivityWindowToItsResult()
	{
		StartGame();
		Play("tap JiangHuFengYun", "wait 10");
		Play("waitfor P_UIActivityWnd/Anchors/m_challengeButton", "wait 10");
		string window = UnityPlayer.Show();
		Assert.Contains("m_challengeCountLabel \"Tries left: 2\"", window);
		Play("tap P_UIActivityWnd/Anchors/m_challengeButton", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 20",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "waitfor P_UIInviteAIDWnd/Anchors/StartBtn", "wait 30", "tap P_UIInviteAIDWnd/Anchors/StartBtn", "wait 30");
		Until(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, 300);
		Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, cGameChiefDispatcher.Instance.State);
		ReceiveDataActivityProperty tries;
		Assert.True(Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(new ViStreamUInt32(1), out tries));
		Assert.Equal(2, tries.TodayEnterCount.Value);
		Until(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, 1800);
		Play("wait 30");
		string result = UnityPlayer.Show();
		// The activity's count: the two guards beaten.
		Assert.Contains("ActivityBattle\n              NameIcon\n              Label \"2\"", result);
	}

	// The chapter window's Elite tab lists chapter 1's elite levels (StorySpaceStruct's m_kEliteSpace); the first, open
	// since the player file clears its normal level, shows its tries and is fought as a level to its result window,
	// and the stand-in counts the try; back on the chapter window's Elite tab, it is the window's furthest cleared level.
	[Fact]
	public void EliteTabLevelIsFoughtToItsResult()
	{
		StartGame();
		Play("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30", "tap P_UILevelChapter/Anchors/AnchorTopLeft/TabContainer/TabGrid/Tab1", "wait 20",
			"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/0/Icon", "wait 10");
		string info = UnityPlayer.Show();
		Assert.Contains("NameLabel \"Elite Forest Road\"", info);
		Assert.Contains("CountLabel \"3/3\"", info);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn");
		Until(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, 1800);
		Play("wait 30");
		Assert.Contains("[5AE400]Win the battle[-]\"", UnityPlayer.Show());
		ReceiveDataEliteSpaceProperty tries;
		Assert.True(Player.LocalPlayer.Property.EliteSpaceRecordList.TryGetValue(new ViStreamUInt32(151), out tries));
		Assert.Equal(1, tries.TodayEnterCount.Value);
		Play("waitfor P_UIBattleResultWnd/Anchors/AnchorCenter/ButtonContinue 900", "tap P_UIBattleResultWnd/Anchors/AnchorCenter/ButtonContinue", "wait 200");
		Assert.Equal(CHAPTER_TYPE.CHAPTER_ELITE, AllWndInstance.Instance.LevelChapterWndInstance.Comp.ShowState);
		Assert.Equal(151u, AllWndInstance.Instance.LevelChapterWndInstance.MaxUnLockSpaceID());
	}

	// A friend's card Duel: the duel's line-up (SpaceStruct 5, an arena space), whose fight asks for the friend's team and
	// fights its servants (ids of their own block) to a result, which the client shows with the friend's name.
	[Fact]
	public void FriendDuelFightsTheFriendsServantsToAResult()
	{
		StartGame();
		const string Friend = "P_UIFriendWnd/Anchors/friendListComp/";
		Play("tap " + Main + "AnchorBottomLeft/TweenRoot/ChatContainer/HaoYouBtn", "wait 15", "tap " + Friend + "_dragPanel/gc/Template_0/HeadContainer", "wait 10",
			"tap " + Friend + "friendDetailComp/DualBtn", "waitfor P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 10",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn");
		Until(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, 300);
		Play("wait 30");
		Assert.NotNull(cCharacterManager.Instance.GetCharacterInAllGroup(1700001));
		Until(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, 1800);
		Play("wait 60");
		Assert.Contains("DualResultContent \"A friendly duel with Friend.\"", UnityPlayer.Show());
	}

	// The activity window's Boss trial tab shows its space (its description and the reward it lists); back on the Gold
	// trial, the sweep spends a try and its stamina, and the stand-in's result opens the sweep window with its reward.
	[Fact]
	public void ActivityBossTabAndSweep()
	{
		StartGame();
		const string Wnd = "P_UIActivityWnd/Anchors/";
		Play("tap JiangHuFengYun", "waitfor " + Wnd + "m_challengeButton", "wait 10", "tap " + Wnd + "m_grid/6", "wait 10");
		string boss = UnityPlayer.Show();
		Assert.Contains("m_descriptionLabel \"Beat the boss to win gear.\"", boss);
		Assert.Contains("DropList\n            m_dropListGrid\n              P_UICommonItemHead(Clone)(Clone)", boss.Replace("\r", ""));
		Play("tap " + Wnd + "m_grid/1", "wait 10", "tap " + Wnd + "m_mopUpButton", "waitfor P_UILevelSweepWnd/Anchors/AnchorCenter/ConfirmBtn 300", "wait 10");
		string sweep = UnityPlayer.Show();
		Assert.Contains("m_challengeCountLabel \"Tries left: 1\"", sweep);
		Assert.Contains("RoundLabel \"Sweep 1\"", sweep);
		Assert.Contains("ItemCountLabel \"200\"", sweep);
		Assert.Equal(54, (int)Player.LocalPlayer.Property.Tili.Value);
	}

	// The activity window's "+": the alert asks the price of today's first buy, the stand-in takes it and counts one try
	// more; past the VIP 0 player's one buy the alert asks the next price and the confirm is refused.
	[Fact]
	public void ActivityPlusBuysOneTryThenRefusesPastTheVipBuys()
	{
		StartGame();
		const string Plus = "tap P_UIActivityWnd/Anchors/AnchorCenter/BG/RightFrame/Text/AddChallenge", Ok = "P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm";
		Play("tap JiangHuFengYun", "waitfor P_UIActivityWnd/Anchors/m_challengeButton", "wait 10", Plus, "waitfor " + Ok, "wait 2");
		Assert.Contains("buy 1 for 50 ingots.", UnityPlayer.Show());
		Play("tap " + Ok, "wait 30", Plus, "waitfor " + Ok, "wait 2");
		string window = UnityPlayer.Show();
		Assert.Contains("m_challengeCountLabel \"Tries left: 3\"", window);
		Assert.Contains("Tries bought today 1/1: buy 1 for 100 ingots.", window);
		Assert.Equal(250, (int)Player.LocalPlayer.Property.YuanBao.Value);
		Play("tap " + Ok, "wait 5");
		Assert.Contains(ViSealedDB<UITextStruct>.Data(1523).Name, UnityPlayer.Show());
		Assert.Equal(250, (int)Player.LocalPlayer.Property.YuanBao.Value);
	}

	// The tower floor's monster talk: once the wave is born, the tower's level script plays its trigger's talk chain
	// (TowerMonsterTalk, the TalkBasicStruct row of that trigger) in the talk window's bubble over the monster, and the
	// line's timer brings the next line of the chain.
	[Fact]
	public void TowerWaveMonsterSaysItsTalkLines()
	{
		StartGame();
		const string Talk = "p_TalkDialodWnd";
		Play("tap " + Main + "AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template_2/BtnGet", "wait 20",
			"tap P_UITowerEntranceWnd/Anchors/AnchorBottomRight/FormationContainer/FightBtn", "waitfor " + Talk + "/TalkDialog(Clone)/Label 3000");
		string shown = UnityPlayer.Show();
		Assert.Contains("TalkDialog(Clone)\n          Label \"Who climbs my tower?\"", shown.Substring(shown.IndexOf(Talk)));
		Play("wait 40");
		shown = UnityPlayer.Show();
		Assert.Contains("TalkDialog(Clone)\n          Label \"Turn back, or fall here!\"", shown.Substring(shown.IndexOf(Talk)));
	}
}
