using System;
using System.Collections.Generic;
using System.IO;
using HutongGames.PlayMaker;
using Xunit;

// The level battle's PlayMaker FSMs, read from their assets under res/Resources: from the start into level 101, the
// fight runs to its end through the character, skill, buff and level controllers.
public class BattleFsmTests
{
	const string RoleName = "P_UIMain/Anchors/AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel";

	[Fact]
	public void LevelBattleRunsThroughItsControllerAssets()
	{
		Environment.SetEnvironmentVariable("GAME_RUN", Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")));
		GameData.Restart();
		try
		{
			UnityPlayer.StartScene();
			foreach (string step in new[] { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
				"waitfor P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input Hero01",
				"tap P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "waitfor " + RoleName, "wait 30", "tap P_UIMain/Anchors/AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 30",
				"tap P_UILevelChapter/Anchors/AnchorCenter/ChapterPanel/ChapterListContainer/1/SectionRoot/0/Icon", "wait 10",
				"tap P_UILevelInfo/Anchors/AnchorCenter/FightBtn", "wait 20", "tap P_UIFormationWnd/Anchors/AnchorBottomRight/FightBtn" })
				UnityPlayer.Perform(step);
			// from the frame the hero and the monster stand (the formation puts the heroes on their slots, nearer the monsters)
			for (int w = 0; w < 60 && (cCharacterManager.Instance.GetCharacterInAllGroup(1) == null || cCharacterManager.Instance.GetCharacterInAllGroup(1010101) == null); w++)
				UnityPlayer.Perform("wait 1");
			iCharacterControllerBaseInterface hero = cCharacterManager.Instance.GetCharacterInAllGroup(1);
			iCharacterControllerBaseInterface monster = cCharacterManager.Instance.GetCharacterInAllGroup(1010101);

			// Frame by frame until the level controller has ended the level: a buff (the monsters' power strike
			// carries it) runs in its controller and ends; the hero's AI hands its target to its controller FSM.
			string buffState = null;
			ulong heroTarget = 0;
			var heroStates = new HashSet<string>();
			var monsterStates = new HashSet<string>();
			var levelStates = new HashSet<string>();
			for (int frames = 0; frames < 1500 && cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE; frames++)
			{
				UnityPlayer.Perform("wait 1");
				for (int id = 1; id < 10; id++)
					buffState ??= BuffControllerContextManager.Instance.GetBuffControllerContext(id)?.mFsmMainControllerRef.ActiveStateName;
				heroStates.Add(hero.AcitvedFsmController.ActiveStateName);
				monsterStates.Add(monster.AcitvedFsmController?.ActiveStateName);
				levelStates.Add(LevelMainLogicModule.MainController?.ActiveStateName);
				// the AI's target as its command left it in the controller FSM (read while the target still stands)
				FsmString target = hero.AcitvedFsmController.FsmVariables.FindFsmString(FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string);
				ulong targetID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(target.Value);
				if (targetID != 0) heroTarget = targetID;
			}
			Assert.Equal("Running", buffState);
			for (int id = 1; id < 10; id++)
				Assert.False(BuffControllerContextManager.Instance.ValidInstance(id));
			Assert.Contains(heroTarget, new ulong[] { 1010101, 1010102 });
			// the characters' controllers in the states their commands put them in
			Assert.Superset(new HashSet<string> { "IdleState", "MoveToPosition", "PlaySkillDirect", "WaitSkillReleaseCharacter" }, heroStates);
			Assert.Superset(new HashSet<string> { "IdleState", "PlaySkillDirect", "Dead" }, monsterStates);
			Assert.True(monster.IsDead);
			Assert.True(hero.HP < hero.MaxHP);
			// the level controller saw its trigger group die and sent the result
			Assert.Superset(new HashSet<string> { "Gate1", "Win" }, levelStates);
			Assert.Equal(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE, cGameChiefDispatcher.Instance.State);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_RUN", null);
			GameData.Restart();
		}
	}
}
