using UnityEngine;
using Xunit;

// The talk bubble over a level node (UILevelTalkContainerComponent): placed from its row, it grows, holds, shrinks and repeats.
public class LevelTalkTests
{
	[Fact]
	public void BubbleIsPlacedFromItsRowAndPulsesOverFrames()
	{
		EngineLoop.Reset();
		var go = new GameObject("Talk");
		new GameObject("Label").AddComponent<UILabel>().transform.parent = go.transform;
		new GameObject("bg").transform.parent = go.transform;
		var talk = go.AddComponent<UILevelTalkContainerComponent>();
		talk.init();
		talk.SetData(new SpaceTalkStruct { TalkMessage = "Hi", Rotate = 1, OffsetX = 250, OffsetY = -100, Interval = 100 });
		Assert.Equal(new Vector3(2.5f, -1f, 0f), go.transform.localPosition);
		Assert.Equal("Hi", go.transform.Find("Label").GetComponent<UILabel>().text);
		Assert.Equal(180f, go.transform.Find("bg").localEulerAngles.y, 3);
		Assert.Equal(Vector3.zero, go.transform.localScale);
		EngineLoop.Run(18);  // 0.6 s: grown
		Assert.Equal(Vector3.one, go.transform.localScale);
		EngineLoop.Run(36);  // 1.8 s: held 1 s, then shrunk
		Assert.Equal(Vector3.zero, go.transform.localScale);
		EngineLoop.Run(84);  // 4.6 s: 2 s pause, then grown again
		Assert.Equal(Vector3.one, go.transform.localScale);
		talk.hideTalkContent();
		Assert.False(go.activeSelf);
	}
}
