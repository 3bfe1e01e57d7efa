using Xunit;

// The windows around a level battle, from the start: the battle window's own controls during the level-101 fight,
// the level chapter window's star boxes, a level's sweep from its info window (and the sweep's refusal where the
// level lacks the stars), the team level-up after a sweep, the boss level's entrance and progress bar, a level's letter.
public class BattleWindowsTests
{
	const string Chapter = "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn";
	const string Section = "tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/";
	const string Box = "tap P_UILevelChapter/Anchors/AnchorBottomLeft/Reward/RewardBox";
	const string Sweep = "tap P_UILevelInfo/Anchors/AnchorCenter/SweepBtn";

	// The battle window shows its controls, the heroes' heads (portrait, HP bar) and the level's star conditions;
	// auto fight turns on, the exit button pauses the fight under its alert, and Cancel goes on fighting to the result
	// (it does not clear the space); the result window's Next enters the following level's battle (Bandit Fort's chief
	// stands).
	[Fact]
	public void BattleWindowControlsDuringTheLevelFight()
	{
		const string Controls = "tap P_BattleWnd/Anchors/AnchorTopLeft/TopLeftContainer/";
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Section + "0/Icon", "wait 10", "tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30", "show", Controls + "AutoFightBtn", Controls + "ExitBtn", "wait 20", "show",
			"tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnCancel", "wait 900", "show",
			"tap P_UIBattleResultWnd/Anchors/AnchorBottomRight/Btns/nextBtn", "wait 60", "show");
		int fight = screen.IndexOf("P_BattleWnd"), alert = screen.IndexOf("UI Root", fight), result = screen.IndexOf("UI Root", alert + 1);
		Assert.True(fight > 0 && result > 0, screen);
		string before = screen.Substring(fight, alert - fight), after = screen.Substring(alert, result - alert);
		Assert.Contains("ExitBtn", before);
		Assert.Contains("NameLabel \"Win within 60 seconds\"", before);
		Assert.DoesNotContain("AutoFightBtn\n                Effect_zidong", before.Replace("\r", ""));
		Assert.Contains("PetsRoot\n                0\n                  Root\n                    Icon\n                    HpSlider", before.Replace("\r", ""));
		Assert.Contains("                1\n                  Root\n                    Icon\n                    HpSlider", before.Replace("\r", ""));
		Assert.Contains("AutoFightBtn\n                Effect_zidong", after.Replace("\r", ""));
		Assert.Contains("LabelContent \"Leave the battle?\"", after);
		Assert.Contains("P_UIBattleResultWnd", screen.Substring(result));
		Assert.DoesNotContain("ClearSpace", screen);
		string next = screen.Substring(screen.IndexOf("UI Root", result + 1));
		Assert.Contains("P_BattleWnd", next);
		Assert.Contains("P_HPWnd\n        Anchors\n          1020101", next.Replace("\r", ""));
	}

	// Level 101 is cleared with three stars in the record: a sweep plays its round (stars, team exp, money, zhenqi,
	// its drop); level 102 has no stars, and the sweep limit of a big level wants three.
	[Fact]
	public void LevelSweepFromTheLevelInfoWindowAndItsStarRefusal()
	{
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Section + "1/Icon", "wait 10", Sweep, "wait 5", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", Section + "0/Icon", "wait 10", Sweep, "wait 60", "show");
		int sweep = screen.IndexOf("P_UILevelSweepWnd");
		Assert.True(sweep > 0, screen);
		Assert.Contains("Not enough stars to sweep this level", screen.Substring(0, sweep));
		string rounds = screen.Substring(sweep);
		Assert.Contains("RoundLabel \"Sweep 1\"", rounds);
		Assert.Contains("Label \"+432\"", rounds);
		Assert.Contains("Label \"120\"", rounds);
		Assert.Contains("ItemCountLabel \"2\"", rounds);
		Assert.Contains("Label \"5120\"", screen.Substring(screen.LastIndexOf("P_UIMainBottom")));
	}

	// Level 102 (its drop a sword shard, the bag's 6 of the 5 its sword needs) cleared with three stars in the role's
	// own file: its sweep shows the shard's count with the round's shard added.
	[Fact]
	public void LevelSweepCountsTheLevelsShard()
	{
		GameData.PlayFromMainCity("wait 1");
		System.IO.File.AppendAllText(System.IO.Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "SpaceRecordList[102] Star=3\n");
		string screen = GameData.PlayAgain(Chapter, "wait 30", Section + "1/Icon", "wait 10", Sweep, "wait 60", "show");
		Assert.Contains("SuiPianContainer\n              Label \"Sword shard:7/5\"", screen.Replace("\r", ""));
	}

	// Two sweeps' team exp passes level 12's: the record's level rises and the team level-up window shows it.
	[Fact]
	public void TeamLevelUpAfterASweep()
	{
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Section + "0/Icon", "wait 10", Sweep, "wait 60",
			"tap P_UILevelSweepWnd/Anchors/AnchorCenter/SweepAgainBtn", "wait 60", "tap P_UILevelSweepWnd/Anchors/AnchorCenter/ConfirmBtn", "wait 30", "show");
		int window = screen.IndexOf("P_UITeamLevelUpWnd");
		Assert.True(window > 0, screen);
		Assert.Contains("CurrentLabel \"12\"\n              LevelUpLabel \"13\"", screen.Substring(window).Replace("\r", ""));
		Assert.Contains("OpenLvLabel \"15 to open\"", screen);
	}

	// The chapter has three stars: the 4-star box shows its rewards in the reward window, the 2-star box is claimed
	// at a tap and its gold is paid.
	[Fact]
	public void ChapterStarBoxShowsItsRewardsAndIsClaimed()
	{
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Box + "1", "wait 10", "show",
			"tap P_UILevelReward/Anchors/AnchorCenter/P_UIPanel/CloseBtn", "wait 5", Box + "0", "wait 40", "show");
		int claim = screen.LastIndexOf("UI Root");
		string window = screen.Substring(0, claim);
		Assert.Contains("ReqStarLabel \"4\"", window);
		Assert.Contains("ItemCountLabel \"1000\"", window);
		Assert.Contains("Label \"5500\"", screen.Substring(claim));
	}

	// Captain's Camp (104): the level script shows the space progress bar; when the first group is dead it stands at
	// half and the boss comes, whose born skill plays the boss entrance; the boss beaten, the bar is full and the level won.
	[Fact]
	public void BossLevelPlaysTheBossEntranceAndTheSpaceProgress()
	{
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Section + "2/Icon", "wait 10", "tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 40", "show", "waitfor P_BossAppearWnd/Anchors/AnchorCenter/BossAppearTip 1500", "show", "wait 900", "show");
		int boss = screen.IndexOf("UI Root", screen.IndexOf("UI Root") + 1), end = screen.LastIndexOf("UI Root");
		Assert.True(boss > 0 && end > boss, screen);
		Assert.Contains("NumLabel \"0%\"", screen.Substring(0, boss));
		string entrance = screen.Substring(boss, end - boss);
		Assert.Contains("NumLabel \"50%\"", entrance);
		Assert.Contains("HPLabel \"500\"", entrance);
		Assert.Contains("FX_BossWarning", entrance);
		Assert.Contains("NumLabel \"100%\"", screen.Substring(end));
		Assert.Contains("P_UIBattleResultWnd", screen.Substring(end));
		Assert.DoesNotContain("P_BossAppearWnd", screen.Substring(end));
	}

	// Captain's Camp has a letter (shown until Hero world 1 opens): its section's letter button opens it, Close shuts it.
	[Fact]
	public void LevelLetterFromTheChapterWindow()
	{
		const string Letter = "P_UILetterWnd/Anchors/AnchorCenter/AnimPanel/Container/";
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Section + "2/Btn_Letter", "wait 10", "show", "tap " + Letter + "Btn_Close", "wait 10", "show");
		int closed = screen.LastIndexOf("UI Root");
		Assert.Contains("Label_Head \"To the heroes on the forest road\"", screen.Substring(0, closed));
		Assert.Contains("Label_Sign \"Old Li\"", screen.Substring(0, closed));
		Assert.DoesNotContain("P_UILetterWnd", screen.Substring(closed));
	}
}
