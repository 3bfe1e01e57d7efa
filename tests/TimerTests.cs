/*
 * Runs DelayTimer and UITimeInterval on bare objects through EngineLoop and checks when callbacks
 * fire and whether the component leaves its object. Every test resets the loop first, so a time
 * scale or timer from an earlier test does not carry over. The frame counts sit on either side of
 * each delay: 25 frames fall short of one second and 35 pass it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Timers the game hangs on objects: DelayTimer (one-shot) and UITimeInterval (countdown), run by the engine frames.
public class TimerTests
{
	[Fact]
	public void DelayTimerFiresOnceAfterItsDelayAndRemovesItself()
	{
		EngineLoop.Reset();
		var go = new GameObject("t");
		int fired = 0;
		DelayTimer.Add(go, 1f, t => fired++);
		EngineLoop.Run(25);
		Assert.Equal(0, fired);
		EngineLoop.Run(10);
		Assert.Equal(1, fired);
		Assert.Null(go.GetComponent<DelayTimer>());
	}

	[Fact]
	public void AddOnceWithTheSameIdReusesTheTimer()
	{
		EngineLoop.Reset();
		var go = new GameObject("t");
		var calls = new List<string>();
		DelayTimer.AddOnce(go, 1f, t => calls.Add("a"), id: "x");
		// The second AddOnce with the same id stays a single component and its callback replaces
		// the first, so only b is recorded.
		DelayTimer.AddOnce(go, 1f, t => calls.Add("b"), id: "x");
		Assert.Single(go.GetComponents<DelayTimer>());
		EngineLoop.Run(35);
		Assert.Equal(new[] { "b" }, calls);
	}

	[Fact]
	public void KeptTimerStaysOnItsObjectAndFiresOnlyOnce()
	{
		EngineLoop.Reset();
		var go = new GameObject("t");
		int fired = 0;
		DelayTimer.AddOnce(go, 0.5f, t => fired++, isDestory: false);
		EngineLoop.Run(40);
		Assert.Equal(1, fired);
		Assert.NotNull(go.GetComponent<DelayTimer>());
	}

	[Fact]
	public void PausedGameTimerCountsFramesNotTime()
	{
		EngineLoop.Reset();
		// With time scale at zero a scaled timer could not advance; isGamePause makes the 0.1 s
		// delay count frames, firing between frame 5 and frame 15.
		Time.timeScale = 0f;
		var go = new GameObject("t");
		int fired = 0;
		DelayTimer.AddOnce(go, 0.1f, t => fired++, isGamePause: true);
		EngineLoop.Run(5);
		Assert.Equal(0, fired);
		EngineLoop.Run(10);
		Assert.Equal(1, fired);
		Assert.Null(go.GetComponent<DelayTimer>());
	}

	// A callback that sets its own timer again (AddOnce with the same id) gets its second call.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TimerSetAgainFromItsCallbackFiresAgain(bool isGamePause)
	{
		EngineLoop.Reset();
		var go = new GameObject("t");
		int fired = 0;
		DelayTimer.OnOver again = null;
		// The callback re-arms the same id from inside itself on the first call only, so the
		// second call ends the chain and the timer then removes itself.
		again = t => { if (++fired == 1) DelayTimer.AddOnce(go, 0.1f, again, isGamePause: isGamePause, id: "x"); };
		DelayTimer.AddOnce(go, 0.1f, again, isGamePause: isGamePause, id: "x");
		EngineLoop.Run(30);
		Assert.Equal(2, fired);
		Assert.Null(go.GetComponent<DelayTimer>());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CountdownTicksEachIntervalThenFinishesAndRemovesItself(bool ignoreTimeScale)
	{
		EngineLoop.Reset();
		if (ignoreTimeScale) Time.timeScale = 0f;
		var go = new GameObject("t");
		int ticks = 0, finished = 0;
		// Three ticks one second apart: 45 frames give one tick, and 105 in all give all three
		// plus the single finish call, with or without time scale.
		UITimeInterval.Add(go, 3, 1f, ti => ticks++, ti => finished++, mIsIgnoreTimeScale: ignoreTimeScale);
		EngineLoop.Run(45);
		Assert.Equal(1, ticks);
		Assert.Equal(0, finished);
		EngineLoop.Run(60);
		Assert.Equal(3, ticks);
		Assert.Equal(1, finished);
		Assert.Null(go.GetComponent<UITimeInterval>());
	}
}
