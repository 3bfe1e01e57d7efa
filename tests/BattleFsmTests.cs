using UnityEngine;
using Xunit;

// The battle's PlayMaker FSMs, read from their assets under res/Resources and driven the way the game drives them.
public class BattleFsmTests
{
	[Fact]
	public void CharacterControllerFromItsAssetFollowsTheCommandEvents()
	{
		GameData.Use();
		EngineLoop.Reset();
		GameObject controller = ResourceModule.LoadGameObject("PrimaryController_AI", ResType.T_DynamicScenePrefab);
		controller.transform.parent = new GameObject("MainControllerObjects").transform;  // as the character places it
		controller.SetActive(true);
		PlayMakerFSM fsm = controller.GetComponent<PlayMakerFSM>();
		EngineLoop.Step();
		Assert.Equal("Idle", fsm.ActiveStateName);
		PMHelper.SetFsmParamter(fsm, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, 7);
		PMHelper.SendEvent(fsm, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);
		Assert.Equal("Skill", fsm.ActiveStateName);
		EngineLoop.Run(40);
		Assert.Equal("Idle", fsm.ActiveStateName);
		PMHelper.SendEvent(fsm, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Dead_Event);
		Assert.Equal("Dead", fsm.ActiveStateName);
	}
}
