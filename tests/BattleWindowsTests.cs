using Xunit;

// The windows around a level battle, from the start: the battle window's own controls during the level-101 fight,
// the level chapter window's star boxes, a level's sweep from its info window (and the sweep's refusal where the
// level lacks the stars), the team level-up after a sweep.
public class BattleWindowsTests
{
	const string Chapter = "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn";
	const string Section = "tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/";
	const string Box = "tap P_UILevelChapter/Anchors/AnchorBottomLeft/Reward/RewardBox";
	const string Sweep = "tap P_UILevelInfo/Anchors/AnchorCenter/SweepBtn";

	// The battle window shows its controls, the heroes' heads (portrait, HP bar) and the level's star conditions;
	// auto fight turns on, the exit button pauses the fight under its alert, and Cancel goes on fighting to the result
	// (it does not clear the space).
	[Fact]
	public void BattleWindowControlsDuringTheLevelFight()
	{
		const string Controls = "tap P_BattleWnd/Anchors/AnchorTopLeft/TopLeftContainer/";
		string screen = GameData.PlayFromMainCity(Chapter, "wait 30", Section + "0/Icon", "wait 10", "tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20",
			"tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30", "show", Controls + "AutoFightBtn", Controls + "ExitBtn", "wait 20", "show",
			"tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnCancel", "wait 900", "show");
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
}
