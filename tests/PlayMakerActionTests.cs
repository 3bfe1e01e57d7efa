/*
 * Tests of the game's PlayMaker FSM actions and FSM helpers, driven by EngineLoop frames. Run puts
 * one action in a two-state FSM whose "Run" state goes to "Done" on FINISHED, so a test reads
 * whether the action has finished from ActiveStateName. Other tests set FSM variables by name
 * through PMHelper, save and restore float values with ParseDataHelper, check that a skill context
 * passes weapon put-away calls on to its attacker, and drive an orbit action that re-enters its
 * own state after each hit. Most tests begin with EngineLoop.Reset so frame counts start from a
 * fresh engine.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

// The game's own FSM actions (timescale, animator speed, path walking), run by a PlayMakerFSM on the engine frames: "Run" holds the action, FINISHED leads to "Done".
public class PlayMakerActionTests
{
	/// <summary>
	/// The FSM only runs when the engine is stepped. The returned component lets a test read
	/// ActiveStateName.
	/// </summary>
	static PlayMakerFSM Run(GameObject go, FsmStateAction action)
	{
		var fsm = go.AddComponent<PlayMakerFSM>();
		var f = new Fsm { StartState = "Run" };
		var run = new FsmState(f) { Name = "Run", Actions = new[] { action } };
		run.Transitions = new[] { new FsmTransition { FsmEvent = FsmEvent.Finished, ToState = "Done" } };
		f.States = new[] { run, new FsmState(f) { Name = "Done" } };
		fsm.Fsm = f;
		return fsm;
	}

	[Fact]
	public void TransAnimateSpeedSetsTheAnimatorSpeedAfterItsWait()
	{
		EngineLoop.Reset();
		var go = new GameObject("hero");
		var anim = go.AddComponent<Animator>();
		var fsm = Run(go, new TransAnimateSpeed { gameobject = new FsmGameObject { Value = go }, waitTime = 0.5f, speed = 2f });
		// The orbit test below counts 40 frames as about 1.3 s, so 10 frames is about 0.33 s. That
		// is short of the 0.5 s wait, so the speed is still the Animator default of 1 and the
		// state is still "Run". After 20 frames, about 0.67 s, the speed is 2 and the action has
		// finished.
		EngineLoop.Run(10);
		Assert.Equal(1f, anim.speed);
		Assert.Equal("Run", fsm.ActiveStateName);
		EngineLoop.Run(10);
		Assert.Equal(2f, anim.speed);
		Assert.Equal("Done", fsm.ActiveStateName);
	}

	[Fact]
	public void SetTimeScaleChangesGameSpeedAndFinishes()
	{
		EngineLoop.Reset();
		var fsm = Run(new GameObject("level"), new SetTimeScale { TimeSpeed = 0.5f });
		// A single step is enough: the action sets the global Time.timeScale and finishes in the
		// same frame.
		EngineLoop.Step();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal("Done", fsm.ActiveStateName);
	}

	[Theory]
	[InlineData("Road", 20, "Run")]  // walks the path; the FSM waits for the end
	[InlineData("Nope", 1, "Done")]  // no such path: ends at once
	public void SplineMoveWalksTheMoverAlongANamedPath(string path, int frames, string state)
	{
		EngineLoop.Reset();
		var road = new GameObject("Road");
		foreach (var x in new[] { 0f, 10f })
		{
			var wp = new GameObject("wp").transform;
			wp.parent = road.transform;
			wp.position = new Vector3(x, 0, 0);
		}
		road.AddComponent<SWS.PathManager>();
		var hero = new GameObject("hero");
		// A plain FsmOwnerDefault means the FSM's owner, so the hero is the mover.
		var fsm = Run(hero, new SwsSplineMove { Mover = new FsmOwnerDefault(), PathName = new FsmString { Value = path },
			pathType = Holoville.HOTween.PathType.Linear, speed = 10f, animEaseType = new FsmAnimationCurve() });
		// The two waypoints are 10 apart and the speed is 10, so the walk takes about 1 s, or
		// about 30 frames. After 20 frames "Road" is still running. A path name with no match ends
		// within one frame.
		EngineLoop.Run(frames);
		Assert.Equal(state, fsm.ActiveStateName);
		EngineLoop.Run(20);
		Assert.Equal("Done", fsm.ActiveStateName);
		// After 40 frames the walk is over, so the hero stands on the last waypoint.
		if (path == "Road") Assert.Equal(new Vector3(10, 0, 0), hero.transform.position);
	}

	[Fact]
	public void CharacterFsmVariablesAreSetByNameAndTypeOnly()
	{
		EngineLoop.Reset();
		var fsm = new GameObject("hero").AddComponent<PlayMakerFSM>();
		var target = new GameObject("target");
		fsm.FsmVariables.IntVariables = new[] { new FsmInt("BuffID") };
		fsm.FsmVariables.GameObjectVariables = new[] { new FsmGameObject("Target") { Value = target } };
		PMHelper.SetFsmParamter(fsm, "BuffID", 12);
		PMHelper.SetFsmParamter(fsm, "BuffID", 3.5f);              // no float of that name: nothing changes
		PMHelper.SetFsmParamter(fsm, "Target", (GameObject)null);  // a null object never clears it
		// An empty name matches no variable, so BuffID keeps the 12 set first.
		PMHelper.SetFsmParamter(fsm, "", 99);
		Assert.Equal(12, fsm.FsmVariables.FindFsmInt("BuffID").Value);
		Assert.Same(target, fsm.FsmVariables.FindFsmGameObject("Target").Value);
	}

	[Fact]
	public void FsmValuesSnapshotAndRestoreByIndex()
	{
		EngineLoop.Reset();
		var fsm = new GameObject("hero").AddComponent<PlayMakerFSM>();
		fsm.FsmVariables.FloatVariables = new[] { new FsmFloat("Speed") { Value = 2f }, new FsmFloat("Range") { Value = 5f } };
		// The copy has to hold the values themselves: ResetFsmValue writes them back by position,
		// turning index 0 back to 2 and index 1 back to 5, even though both were set to 9 in
		// between.
		var saved = ParseDataHelper.CopyFsmData(fsm.FsmVariables.FloatVariables);
		fsm.FsmVariables.FloatVariables[0].Value = 9f;
		fsm.FsmVariables.FloatVariables[1].Value = 9f;
		ParseDataHelper.ResetFsmValue(fsm, saved);
		Assert.Equal(new[] { 2f, 5f }, new[] { fsm.FsmVariables.FloatVariables[0].Value, fsm.FsmVariables.FloatVariables[1].Value });
	}

	/// <summary>
	/// Off records which hand methods were called, in the order they were called.
	/// </summary>
	class Hands : iCharacterControllerBaseInterface
	{
		public string Off = "";
		public override void DeactivedRightHandWeapon() { Off += "right "; }
		public override void DeactivedLeftHandWeapon() { Off += "left "; }
	}

	// A running skill that holds its caster puts away the hand its weapon action names.
	[Fact]
	public void SkillPutsAwayTheNamedHandsWeapon()
	{
		var hands = new Hands();
		var scc = new SkillControllerContext { mAttackerRef = hands };
		// These two private flags are the conditions under which the context passes the calls on
		// to mAttackerRef.
		foreach (string flag in new[] { "mSkillIsRunning", "mIsHasAttackerControl" })
			typeof(SkillControllerContext).GetField(flag, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(scc, true);
		scc.DeactivedRightHandWeapon();
		scc.DeactivedLeftHandWeapon();
		Assert.Equal("right left ", hands.Off);
	}

	[Fact]
	public void OrbitKeepsItsRadiusReentersEachHitAndEndsAfterItsTime()
	{
		EngineLoop.Reset();
		var boss = new GameObject("boss");
		var blade = new GameObject("blade");
		blade.transform.position = new Vector3(5, 0, 0);
		var count = new FsmInt { Value = 0 };
		var done = FsmEvent.GetFsmEvent("ORBIT_DONE");
		var orbit = new SceneDummyCharacterRotate { Object = new FsmGameObject { Value = blade }, TargetObject = new FsmGameObject { Value = boss },
			AngleSpeed = 5f, HitTime = 0.5f, RoltateTime = 2f, CountNext = count, Pos = new FsmVector3(), sendEvent = new[] { done } };
		var fsm = boss.AddComponent<PlayMakerFSM>();
		var f = new Fsm { StartState = "Orbit" };
		var state = new FsmState(f) { Name = "Orbit", Actions = new FsmStateAction[] { orbit } };
		// FINISHED leads back to "Orbit", so each hit re-enters the action and raises CountNext.
		// ORBIT_DONE ends the orbit.
		state.Transitions = new[] { new FsmTransition { FsmEvent = FsmEvent.Finished, ToState = "Orbit" }, new FsmTransition { FsmEvent = done, ToState = "Done" } };
		f.States = new[] { state, new FsmState(f) { Name = "Done" } };
		fsm.Fsm = f;
		EngineLoop.Run(40);                    // 1.3 s: two hits done, orbiting
		Assert.Equal("Orbit", fsm.ActiveStateName);
		Assert.Equal(3, count.Value);
		// The blade stays on the radius-5 circle, to three decimals. An x below 4.9 shows it has
		// moved along the circle.
		Assert.Equal(5f, blade.transform.position.magnitude, 3);
		Assert.True(blade.transform.position.x < 4.9f);
		// 70 frames is about 2.3 s, which is past RoltateTime, so the orbit has sent ORBIT_DONE.
		EngineLoop.Run(30);                    // past 2 s
		Assert.Equal("Done", fsm.ActiveStateName);
	}
}
