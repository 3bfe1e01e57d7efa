using UnityEngine;
using Xunit;

// Small UI components of the windows, on NGUI widgets and the engine frames.
public class WidgetTests
{
	[Theory]
	[InlineData(0.75f, 750)]
	[InlineData(1.5f, 1000)] // clamped to full
	[InlineData(0.25f, 250)]
	public void ExpBarFillsItsSegmentByTheValue(float value, int width)
	{
		EngineLoop.Reset();
		var root = new GameObject("UIRoot");
		root.AddComponent<UIRoot>();
		var bar = new GameObject("Exp");
		bar.transform.parent = root.transform;
		var exp = bar.AddComponent<UIExpComponent>();
		exp.BackGround = NGUITools.AddChild(bar, new GameObject("Bg")).AddComponent<UISprite>();
		exp.ForeGround = NGUITools.AddChild(bar, new GameObject("Fg")).AddComponent<UISprite>();
		exp.Init(Screen.width - 1000, 0f, 0);
		Assert.Equal(1000, exp.BackGround.width);
		exp.SetData(value);
		Assert.Equal(width, bar.transform.Find("0").GetComponent<UISprite>().width);
	}

	[Fact]
	public void ServerWaitTimesOutAfterItsTime()
	{
		EngineLoop.Reset();
		var wait = new GameObject("wait").AddComponent<WaitingServerResponseComponent>();
		wait.SetData(1f);
		EngineLoop.Run(25);
		Assert.False(wait.isCmp);
		EngineLoop.Run(10);
		Assert.True(wait.isCmp);
	}
}
