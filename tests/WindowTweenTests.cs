using UnityEngine;
using Xunit;

// A window's open and close animation (ActiveTweens, as ViewController plays it): forward plays its tweens from the start;
// back swaps each tween's ends and fits alpha to the longest scale/position tween.
public class WindowTweenTests
{
	[Fact]
	public void WindowTweensPlayInThenBackOut()
	{
		EngineLoop.Reset();
		var wnd = new GameObject("Wnd");
		var body = new GameObject("Body");
		body.transform.parent = wnd.transform;
		var scale = body.AddComponent<TweenScale>();
		scale.from = Vector3.zero; scale.to = Vector3.one; scale.duration = 0.3f;
		var fade = new GameObject("Fade");
		fade.transform.parent = wnd.transform;
		var fadeWidget = fade.AddComponent<UISprite>();
		var alpha = fade.AddComponent<TweenAlpha>();
		alpha.from = 0f; alpha.to = 1f; alpha.duration = 0.6f;
		var tweens = wnd.AddComponent<ActiveTweens>();
		tweens.tweens = new[] { body, fade };
		tweens.PlayTween(true);
		EngineLoop.Run(30);
		Assert.Equal(Vector3.one, body.transform.localScale);
		Assert.Equal(1f, fadeWidget.alpha, 3);
		tweens.PlayTween(false);
		Assert.Equal(0.3f, tweens.reverseTime, 3);
		Assert.Equal(0.3f, alpha.duration, 3);      // the fade is cut to the scale's length
		EngineLoop.Run(12);
		Assert.Equal(Vector3.zero, body.transform.localScale);
		Assert.Equal(0f, fadeWidget.alpha, 3);
		// The same window shown again (a reused panel) plays in as the first time, at the fade's own length.
		tweens.PlayTween(true);
		Assert.Equal(0.6f, alpha.duration, 3);
		EngineLoop.Run(30);
		Assert.Equal(Vector3.one, body.transform.localScale);
		Assert.Equal(1f, fadeWidget.alpha, 3);
	}
}
