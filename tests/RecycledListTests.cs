using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The windows' long lists (UIDragPanelOptimise): a few row objects (the shown lines plus one each side) are refilled
// with the data as the list scrolls.
public class RecycledListTests
{
	static UIDragPanelOptimise List(bool withBar = false)
	{
		EngineLoop.Reset();
		var bar = withBar ? new GameObject("Bar").AddComponent<UIScrollBar>() : null;
		var cam = new GameObject("Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<UICamera>();
		var go = new GameObject("List");
		go.SetActive(false);
		go.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 300, 400);
		go.AddComponent<BoxCollider>();
		var list = go.AddComponent<UIDragPanelOptimise>();
		list.scrollBar = bar;
		go.SetActive(true);
		return list;
	}

	[Fact]
	public void ListFillsItsPooledRowsAndRefillsThemWhenScrolled()
	{
		var list = List();
		var data = Enumerable.Range(0, 20).Select(i => "d" + i).ToList();
		var shown = new List<(int index, object data, GameObject row)>();
		list.Begin(data, (panel, index, row, element) => shown.Add((index, element, row)), 4);
		EngineLoop.Run(2);
		Assert.Equal(data.Take(6), shown.Select(s => s.data));        // 4 lines + 2 spare
		var rows = shown.Select(s => s.row).ToList();
		Assert.Equal(6, rows.Distinct().Count());
		shown.Clear();
		list.ForceScroll(10);
		EngineLoop.Run(2);
		Assert.Equal(data.Skip(10).Take(6), shown.Select(s => s.data).OrderBy(d => int.Parse(((string)d).Substring(1))));
		Assert.All(shown, s => Assert.Contains(s.row, rows));         // the same row objects, refilled
	}

	[Theory]
	[InlineData(3, false, 0f)]     // fits the view: no bar
	[InlineData(20, true, 0.2f)]   // 4 of 20 lines shown
	[InlineData(100, true, 0.125f)] // never thinner than 1/8
	public void ScrollBarShowsOnlyForAListLongerThanItsView(int count, bool shown, float size)
	{
		var list = List(true);
		var bar = list.scrollBar;
		list.Begin(Enumerable.Range(0, count).ToList(), (p, i, r, d) => { }, 4);
		Assert.Equal(shown, bar.gameObject.activeSelf);
		if (shown) Assert.Equal(size, bar.barSize, 3);
	}
}
