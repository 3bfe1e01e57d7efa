using System;
using System.IO;
using UnityEngine;
using Xunit;

// A level battle from the start: main window, chapter window, a level, its info window, the formation window and
// its fight button; the server stand-in enters the level with its NPCs, the heroes and the level's monsters stand
// in the battle and fight through their AI, skills and damage; when the monsters have fallen the level controller
// sends the result, the stand-in settles it with the level's rewards and the result window shows the win, its star
// conditions and its rewards, and the level sweeps after.
public class BattleTests
{
	const string CreateBtn = "P_CreateRoleName/Anchors/Board/Buttons/CreateBtn";
	const string RoleName = "P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";

	static string Play(params string[] steps)
	{
		string printed = "";
		foreach (string step in steps) printed += UnityPlayer.Perform(step);
		return printed;
	}

	/// <summary>From the start to the main window.</summary>
	static void StartToMain()
	{
		Environment.SetEnvironmentVariable("GAME_RUN", Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")));
		GameData.Restart();
		UnityPlayer.StartScene();
		Play("wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
			"waitfor " + CreateBtn, "wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input Hero01", "tap " + CreateBtn,
			"waitfor " + RoleName, "wait 30");
	}

	/// <summary>From the start to the level info window of the chapter's level at PLACE.</summary>
	static void StartToLevelInfo(int place)
	{
		StartToMain();
		Play("tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30",
			"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/" + place + "/Icon", "wait 10");
	}

	[Fact]
	public void LevelBattleFromTheChapterWindowToTheResultWindow()
	{
		StartToLevelInfo(0);
		Assert.Contains("NameLabel \"Forest Road\"", UnityPlayer.Show());
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30");

		Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, cGameChiefDispatcher.Instance.State);
		foreach (ulong id in new ulong[] { 1, 2, 1010101, 1010102 })
			Assert.NotNull(cCharacterManager.Instance.GetCharacterInAllGroup(id));
		Assert.Equal(1001u, cCharacterManager.Instance.Manual.TemplateID);

		// The heroes' AI walks them to the monsters and their skills hit: the monsters' HP falls, frame by frame.
		iCharacterControllerBaseInterface monster = cCharacterManager.Instance.GetCharacterInAllGroup(1010101);
		for (int frames = 0; monster.HP == monster.MaxHP && frames < 300; frames += 5) Play("wait 5");
		Assert.InRange(monster.HP, 1f, monster.MaxHP - 1f);
		string fight = UnityPlayer.Show();
		Assert.Contains("P_HPWnd", fight);
		Assert.Contains("CriticalGreenDamage \"", fight);
		// Until the level's trigger group is dead; the level controller then ends the level.
		Play("wait 900");
		Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, cGameChiefDispatcher.Instance.State);
		string screen = UnityPlayer.Show();
		Assert.Contains("CommonTitle", screen);
		// A flawless win meets the level's three star conditions.
		Assert.Contains("[5AE400]Win the battle[-]\"", screen);
		Assert.Contains("[5AE400]No hero falls[-]\"", screen);
		Assert.Contains("[5AE400]Win within 60 seconds[-]\"", screen);
		Assert.Contains("Label \"120\"", screen);
		Assert.Contains("Label \"Next\"", screen);
		// The level's drop row (two herbs) in the item grid.
		Assert.Contains("ItemCountLabel \"2\"", screen);
		// Its three stars stay in the record: the level sweeps.
		Play("tap P_UIBattleResultWnd/Anchors/AnchorBottomRight/Btns/ButtonPrefab(Clone)", "wait 200",
			"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/0/Icon", "wait 10",
			"tap P_UILevelInfo/Anchors/AnchorCenter/SweepBtn", "wait 60");
		Assert.Contains("RoundLabel \"Sweep 1\"", UnityPlayer.Show());
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// In Forest Road with one bandit wounded, a skill's lowest-HP enemy filter locks the wounded bandit, the highest-HP
	// filter the other.
	[Fact]
	public void HpFiltersLockTheWeakestAndTheStrongestBandit()
	{
		StartToLevelInfo(0);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30");
		GameEntityManager.Get(1010102).SetHP(1);
		AIDecisionRuntimeContext ai = cCharacterManager.Instance.GetCharacterInAllGroup(2).AI;
		ulong locked = 0;
		bool self = false, multi = false;
		SkillControllerContextConfigData.TargetFilter(ai, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_ENEMYMINHPVALUE, -1, ref locked, ref self, ref multi);
		Assert.Equal(1010102ul, locked);
		SkillControllerContextConfigData.TargetFilter(ai, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE, -1, ref locked, ref self, ref multi);
		Assert.Equal(1010101ul, locked);
		// The hero head's highest-HP friend select (19) picks a hero, as the skill buttons' does.
		var head = GameObject.Find("P_BattleWnd/Anchors/AnchorBottomRight/ServantContainer/PetsRoot/0").GetComponentInChildren<UIBattlePetComponent>();
		ulong friend = (ulong)typeof(UIBattlePetComponent).GetMethod("GettgSelected", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(head, new object[] { 19 });
		Assert.Contains(friend, new ulong[] { 1, 2 });
		// The lead unhurt, the archer's most-lost-percent friend filter (himself left out) still locks him, the
		// most-lost-HP one no one.
		GameEntityManager.Get(1).SetHP(GameEntityManager.Get(1).GetHPMax());
		SkillControllerContextConfigData.TargetFilter(ai, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF, -1, ref locked, ref self, ref multi);
		Assert.Equal(1ul, locked);
		SkillControllerContextConfigData.TargetFilter(ai, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF, -1, ref locked, ref self, ref multi);
		Assert.Equal(cCharacterManager.ErrorUniqueCharacterID, locked);
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// A skill section set to switch by time (section 1 after 10 s of the bandit's AI) stays unmet at the fight's start
	// and is met once that time has passed, whatever the bandit's HP.
	[Fact]
	public void TimeSkillSectionSwitchesByTheFightsTime()
	{
		StartToLevelInfo(0);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30");
		iCharacterControllerBaseInterface bandit = cCharacterManager.Instance.GetCharacterInAllGroup(1010101);
		SkillSelectHandler handler = SkillSelectHandlerManager.Instance.BindSkills(bandit);
		bandit.Config.BindMonsterAction = new MonsterAction();
		bandit.Config.BindMonsterAction.Sections[0].ActionType = (int)SkillSelectHandler.SkillStageRefreshType.RefreshType_Time;
		bandit.Config.BindMonsterAction.Sections[0].ActionPar = 1000;
		System.Reflection.MethodInfo section = typeof(SkillSelectHandler).GetMethod("MonsterBossSkillSection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		Assert.Equal(SkillSelectHandler.SkillStage.STAGE_ERROR, section.Invoke(handler, null));
		handler.Entity.UpdateAiStayTime(10f);
		Assert.Equal(SkillSelectHandler.SkillStage.STAGE_MonsterAction0, section.Invoke(handler, null));
		bandit.Config.BindMonsterAction = null;
		SkillSelectHandlerManager.Instance.UnbindSkills(handler);
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// Level 102 (opened by the player file's cleared 101) has a chief the heroes cannot beat: when both heroes are dead
	// the level condition tells the level script, which sends the lost result; the stand-in settles it as a loss, the
	// defeat effect plays and the settlement window opens, whose OK leads back to the chapter window.
	[Fact]
	public void LostLevelShowsTheLossWindow()
	{
		StartToLevelInfo(1);
		Assert.Contains("NameLabel \"Bandit Fort\"", UnityPlayer.Show());
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn",
			"waitfor P_UIEffect/Anchors/Effect_zhandoushibai 3000");
		Assert.True(cCharacterManager.Instance.GetCharacterInAllGroup(1020101).HP > 0);
		Assert.Equal(cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL, cGameChiefDispatcher.mSellteMode);
		Play("waitfor P_UIRankSettleAccountWnd/Anchors/Rewards 300");
		// A loss has no card to turn: the OK button shows at once and leads back to the main city's chapter window.
		for (int i = 0; i < 30 && cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE; i++) Play("wait 10");
		Play("tap P_UIRankSettleAccountWnd/Anchors/OkBtn", "waitfor P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel 300", "wait 30");
		Assert.Equal(cGameChiefDispatcher.MainState.MAINCITYSTATE, cGameChiefDispatcher.Instance.State);
		Assert.DoesNotContain("P_UIRankSettleAccountWnd", UnityPlayer.Show());
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// The tower, from its main-city building (its handler, as the scene's pick calls it, see LobbyTests): the challenge
	// button asks to enter the tower fight; the stand-in enters the tower space, the level script takes the record's
	// floor and spawns its wave, the heroes beat it, the script sends the floor's result and the stand-in answers the
	// tower result that the result window shows.
	[Fact]
	public void TowerFloorFromTheTowerWindowToTheResultWindow()
	{
		StartToMain();
		UIMainComponent main = GameObject.Find("P_UIMain/Anchors").GetComponent<UIMainComponent>();
		GameObject building = new GameObject("_ShiLianBtnOnClick");
		UIEventListener.Get(building).onClick = (UIEventListener.VoidDelegate)Delegate.CreateDelegate(typeof(UIEventListener.VoidDelegate), main, "_ShiLianBtnOnClick");
		UICamera.Notify(building, "OnClick", null);
		Play("wait 10", "tap P_UITowerEntranceWnd/Anchors/AnchorBottomRight/FormationContainer/FightBtn", "wait 60");
		Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE, cGameChiefDispatcher.Instance.State);
		Assert.NotNull(cCharacterManager.Instance.GetCharacterInAllGroup(186002001));
		Assert.Contains("ProgressLabel \"Floor (2/", UnityPlayer.Show());
		Play("waitfor P_UIBattleResultWnd 3000", "wait 200");
		Assert.Equal(cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY, cGameChiefDispatcher.mSellteMode);
		Assert.Contains("TowerTitle", UnityPlayer.Show());
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// The lead hero's head in the battle window fires his big skill (Flying Sword, the record's third skill slot), which
	// the heroes' AI does not cast on its own in manual play: the skill-text window shows its name.
	[Fact]
	public void HeroHeadFiresTheBigSkillAndShowsItsName()
	{
		StartToLevelInfo(0);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30");
		Assert.DoesNotContain("Flying Sword", UnityPlayer.Show());
		Play("tap P_BattleWnd/Anchors/AnchorBottomRight/ServantContainer/PetsRoot/0", "wait 10");
		Assert.Contains("p_SkillText\n        Anchors\n          Camera\n          Template \"Flying Sword\"", UnityPlayer.Show().Replace("\r", ""));
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// Forest Road swept again and again carries the team past level 13 (its LevelStruct rows, up to TeamLevelMax): each
	// sweep window shows its Confirm and Sweep again, and its level bar the next row's exp.
	[Fact]
	public void SweepsCarryTheTeamPastLevel13()
	{
		const string Sweep = "P_UILevelSweepWnd/Anchors/AnchorCenter/";
		StartToLevelInfo(0);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/SweepBtn", "wait 60", "tap " + Sweep + "SweepAgainBtn", "wait 60", "tap " + Sweep + "SweepAgainBtn", "wait 60");
		Assert.Contains("ProgressLabel \"596/1200\"", UnityPlayer.Show());
		Play("tap " + Sweep + "SweepAgainBtn", "wait 60", "tap " + Sweep + "SweepAgainBtn", "wait 60");
		string screen = UnityPlayer.Show();
		Assert.Contains("ProgressLabel \"260/1300\"\n              LevelLabel \"Lv.14\"", screen.Replace("\r", ""));
		Assert.Contains("ConfirmBtn\n            SweepAgainBtn", screen.Replace("\r", ""));
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// A press 20 px beside the archer (off his pick collider, within a finger's width) picks him: while the finger moves
	// the drag flag stands over his head; the release gives him the move order, and he walks to the point under it.
	[Fact]
	public void PressBesideAHeroDragsHim()
	{
		StartToLevelInfo(0);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30",
			"drag GamePoolRootBasic/Hero_Archer/Hero_Archer#0/Move/Root/PickAgent -55 0 -200 -100");
		iCharacterControllerBaseInterface archer = cCharacterManager.Instance.GetCharacterInAllGroup(2);
		Transform flag = GameObject.Find("UseInputGUI/Effect_dianji_touding(Clone)").transform;
		Assert.InRange(Vector3.Distance(archer.RootPosition, flag.position), 0f, 0.5f);
		Play("release");
		Transform target = GameObject.Find("UseInputGUI/Effect_TargetTrue(Clone)").transform;
		float far = Vector3.Distance(archer.RootPosition, target.position);
		Play("wait 20");
		Assert.False(flag.gameObject.activeSelf);
		Assert.InRange(Vector3.Distance(archer.RootPosition, target.position), 0f, far - 1.5f);
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}

	// A tap on a bandit in Forest Road picks him through his pick agent and its hit agent: the lead hero and the archer take
	// him as their target and fell him first (untapped, the other bandit falls first); his HP bar leaves, the other's stays.
	[Fact]
	public void TapOnAnEnemyMakesTheHeroesAttackIt()
	{
		StartToLevelInfo(0);
		Play("tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn", "wait 30",
			"tap GamePoolRootBasic/Monster_Bandit/Monster_Bandit#0");
		Assert.Equal(1010101ul, cCharacterManager.Instance.GetCharacterInAllGroup(2).ManualTarget);
		for (int frames = 0; cCharacterManager.Instance.GetCharacterInAllGroup(1010101) != null && frames < 300; frames += 5) Play("wait 5");
		string screen = UnityPlayer.Show();
		Assert.DoesNotContain("1010101", screen);
		Assert.Contains("1010102", screen);
		Environment.SetEnvironmentVariable("GAME_RUN", null);
	}
}
