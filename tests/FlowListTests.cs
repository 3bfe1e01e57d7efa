/*
 * Each test builds inactive children under a root, gets a flow component through its static Get,
 * starts a flow with start positions, end values and a duration, then advances engine frames (30
 * to a second) and checks which items are active, where they ended and how often each end callback
 * fired. Sequential lists are expected to activate an item only when its turn comes and to call
 * OnEnd once after the last item; the tests cover breaking early, waiting for Next, starting the
 * next item halfway, chaining a new flow from OnEnd, and single items moving in world or local
 * space.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The settle windows' reward flow and stars, the drawn cards' flight: items fly one after another (iTween on the engine frames), each end starts the next.
public class FlowListTests
{
	/// <summary>
	/// Two children, both inactive, so a test can tell whether an item's flight has started by
	/// whether it is active.
	/// </summary>
	static List<GameObject> Items(GameObject root)
	{
		var items = new List<GameObject>();
		for (int i = 0; i < 2; i++)
		{
			var go = new GameObject("item" + i);
			go.transform.parent = root.transform;
			go.SetActive(false);
			items.Add(go);
		}
		return items;
	}

	static (UIFlowListWithCallback flow, List<GameObject> items, List<object> ended) Start(GameObject root)
	{
		var items = Items(root);
		var ended = new List<object>();
		// Get is cast to UIFlowListWithCallback because OnParamItemEnd is used on it.
		var flow = (UIFlowListWithCallback)UIFlowListWithCallback.Get(root);
		// Records each finished item's parameter, so the list's order shows which items ended and
		// in what sequence.
		flow.OnParamItemEnd = (go, p) => ended.Add(p);
		return (flow, items, ended);
	}

	/// <summary>
	/// Both items start at zero; their ends are (100,0,0) and (0,50,0) and their parameters "a" and
	/// "b".
	/// </summary>
	static void Go(UIFlowListWithCallback flow, List<GameObject> items) =>
		flow.StartFlow(items, new List<Vector3> { Vector3.zero, Vector3.zero }, new List<Vector3> { new Vector3(100, 0, 0), new Vector3(0, 50, 0) },
			new List<object> { "a", "b" }, 0.2f, 0.1f);

	[Fact]
	public void ItemsFlowInTurnToTheirEndsThenTheListEnds()
	{
		EngineLoop.Reset();
		var (flow, items, ended) = Start(new GameObject("Rewards"));
		int ends = 0;
		flow.OnEnd = () => ends++;
		Go(flow, items);
		// Three frames in, only the first item is active.
		EngineLoop.Run(3);
		Assert.True(items[0].activeSelf);
		Assert.False(items[1].activeSelf);
		// 60 more frames (2 s) let both items finish; they must end exactly at their end
		// positions, with OnEnd fired once.
		EngineLoop.Run(60);
		Assert.Equal(new object[] { "a", "b" }, ended);
		Assert.Equal(new Vector3(100, 0, 0), items[0].transform.localPosition);
		Assert.Equal(new Vector3(0, 50, 0), items[1].transform.localPosition);
		Assert.Equal(1, ends);
	}

	[Fact]
	public void BreakTestStopsTheFlowAfterAnItem()
	{
		EngineLoop.Reset();
		var (flow, items, ended) = Start(new GameObject("Rewards"));
		int ends = 0;
		flow.OnEnd = () => ends++;
		// A break test that always answers true stops the list after its first item; the second is
		// never activated, yet OnEnd still fires once.
		flow.OnBreakTest = () => true;
		Go(flow, items);
		EngineLoop.Run(60);
		Assert.Equal(new object[] { "a" }, ended);
		Assert.False(items[1].activeSelf);
		Assert.Equal(1, ends);
	}

	[Fact]
	public void SettleStarsLandOneAfterAnother()
	{
		EngineLoop.Reset();
		var root = new GameObject("Stars");
		var stars = new List<GameObject>();
		for (int i = 0; i < 2; i++)
		{
			var star = new GameObject("star" + i);
			star.transform.parent = root.transform;
			new GameObject("Background").AddComponent<UISprite>().transform.parent = star.transform;
			star.SetActive(false);
			stars.Add(star);
		}
		var list = StartScaleList.Get(root);
		int landed = 0, ends = 0;
		list.OnItemObjEnd = go => landed++;
		list.OnEnd = () => ends++;
		// Stars shrink from four times size to size one, 0.4 s each.
		list.StartScale(stars, Vector3.one * 4f, Vector3.one, 0.4f);
		EngineLoop.Run(20);
		Assert.True(stars[0].activeSelf);
		Assert.False(stars[1].activeSelf);
		EngineLoop.Run(40);
		Assert.Equal(2, landed);
		Assert.Equal(1, ends);
		// Each star lands at scale one, and OnEnd follows the second landing only.
		Assert.All(stars, s => Assert.Equal(Vector3.one, s.transform.localScale));
	}

	[Fact]
	public void DrawnCardsFlyOneAtATimeWaitingForNext()
	{
		EngineLoop.Reset();
		var root = new GameObject("Cards");
		var cards = Items(root);
		var list = UIVectorFlowList.Get(root);
		var back = new List<int>();
		int ends = 0;
		// With IsWaiting set, the list stops after each card until Next is called.
		list.IsWaiting = true;
		list.OnItemBack = i => back.Add(i);
		list.OnEnd = () => ends++;
		list.StartFlow(cards, new List<Vector3> { Vector3.zero, Vector3.zero }, new List<Vector3> { new Vector3(4, 2, 0), new Vector3(-4, 2, 0) }, 0.28f);
		EngineLoop.Run(30);
		Assert.Equal(new[] { 0 }, back);
		Assert.Equal(new Vector3(4, 2, 0), cards[0].transform.localPosition);
		Assert.False(cards[1].activeSelf);
		list.Next();
		EngineLoop.Run(30);
		Assert.Equal(new[] { 0, 1 }, back);
		Assert.Equal(new Vector3(-4, 2, 0), cards[1].transform.localPosition);
		Assert.Equal(0, ends);
		list.Next();
		// Next after the last card fires OnEnd at once, with no frames run.
		Assert.Equal(1, ends);
	}

	[Theory]
	[InlineData(false)] // world space
	[InlineData(true)]  // local space
	public void FlyingItemMovesLinearlyToStartPlusLengthAndReportsTheEnd(bool local)
	{
		EngineLoop.Reset();
		var parent = new GameObject("Bag");
		// The parent sits at x = 10, so world and local positions differ and each space is really
		// tested.
		parent.transform.position = new Vector3(10, 0, 0);
		var coin = new GameObject("coin");
		coin.transform.parent = parent.transform;
		var flow = UIFlowItemBase.Get(coin);
		var ends = new List<GameObject>();
		flow.OnFlowObjEnd = go => ends.Add(go);
		flow.StartFlow(Vector3.zero, new Vector3(100, 0, 0), 1f, 0f, iTween.EaseType.linear, local);
		// 15 frames is 0.5 s of a 1 s linear move over 100, so x should be near 50.
		EngineLoop.Run(15);
		Vector3 at = local ? coin.transform.localPosition : coin.transform.position;
		Assert.InRange(at.x, 40f, 60f);
		EngineLoop.Run(20);
		Assert.Equal(new Vector3(100, 0, 0), local ? coin.transform.localPosition : coin.transform.position);
		Assert.Equal(new[] { coin }, ends);
	}

	[Fact]
	public void HalfwayListStartsEachItemWhileThePreviousIsStillMoving()
	{
		EngineLoop.Reset();
		var root = new GameObject("Rewards");
		var items = Items(root);
		var list = UIFlowListN.Get(root);
		list.StartFlow(items, new List<Vector3> { Vector3.zero, Vector3.zero }, new List<Vector3> { new Vector3(100, 0, 0), new Vector3(0, 50, 0) },
			0.6f, 0f, iTween.EaseType.linear);
		// The second item starts 0.3 s into the first's 0.6 s flight, while the first is still
		// moving.
		EngineLoop.Run(12);                                   // 0.4 s: the first is past half way
		Assert.True(items[1].activeSelf);
		Assert.InRange(items[0].transform.localPosition.x, 51f, 99f);
		EngineLoop.Run(30);
		Assert.Equal(new Vector3(0, 50, 0), items[1].transform.localPosition);
	}

	// The main menu's button rows (UIFlowListBase2): all items move together in one tween; an OnEnd that starts another flow on
	// the same row chains it, and the chained flow plays to its own end.
	[Fact]
	public void RowFlowEndCanChainAnotherFlowOnTheSameRow()
	{
		EngineLoop.Reset();
		var root = new GameObject("Buttons");
		var items = Items(root);
		var flow = UIFlowListBase2.Get(root);
		var starts = new List<Vector3> { Vector3.zero, Vector3.zero };
		var ends = new List<Vector3> { new Vector3(100, 0, 0), new Vector3(0, 50, 0) };
		int flows = 0;
		// The first OnEnd starts the reverse flow on the same row; the second OnEnd does nothing,
		// so both items return to zero.
		flow.OnEnd = () => { if (++flows == 1) flow.StartFlow(items, ends, starts, 0.2f, 0f, iTween.EaseType.linear); };
		flow.StartFlow(items, starts, ends, 0.2f, 0f, iTween.EaseType.linear);
		EngineLoop.Run(30);
		Assert.Equal(2, flows);
		Assert.Equal(Vector3.zero, items[0].transform.localPosition);
		Assert.Equal(Vector3.zero, items[1].transform.localPosition);
	}

	[Fact]
	public void SettleObjectFlowsToItsEndAndReportsItOnce()
	{
		EngineLoop.Reset();
		var exp = new GameObject("ExpBar");
		var flow = UILocalFlowBase.Get(exp);
		int ends = 0;
		var objects = new List<GameObject>();
		flow.OnFlowEnd = () => ends++;
		flow.OnFlowObjectEnd = go => objects.Add(go);
		// Starts at (0,-100) and moves by (0,100), so the bar ends at zero after 0.5 s; 30 frames
		// leave room to spare.
		flow.StartFlow(new Vector3(0, -100, 0), new Vector3(0, 100, 0), 0.5f);
		EngineLoop.Run(30);
		Assert.Equal(Vector3.zero, exp.transform.localPosition);
		Assert.Equal(1, ends);
		Assert.Equal(new[] { exp }, objects);
	}
}
