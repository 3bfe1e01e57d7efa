using UnityEngine;
using Xunit;

// The paging strip of the tower window (SlidePage, in the shipped tower window view): indicator clicks and drags move the table page by page (iTween on the frames).
public class SlidePageTests
{
	const float W = 254f;

	static SlidePage Pages(int count)
	{
		GameData.Use();
		var wnd = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_UITowerWnd"));
		var page = wnd.transform.Find("Anchors/AnchorCenter/DifficultyPanel").GetComponent<SlidePage>();   // the shipped view
		page.SetStates((uint)count);
		EngineLoop.Step();
		return page;
	}

	static bool Checked(SlidePage page, int i) => page.StateGrid.transform.Find(i.ToString()).Find("Check").gameObject.activeSelf;

	[Fact]
	public void ClickOnAnIndicatorMovesToItsPage()
	{
		EngineLoop.Reset();
		var page = Pages(3);
		Assert.True(Checked(page, 0));
		UICamera.Notify(page.StateGrid.transform.Find("2").gameObject, "OnClick", null);
		EngineLoop.Run(15);
		Assert.Equal(2, page.CurrentIndex);
		Assert.True(Checked(page, 2));
		Assert.False(Checked(page, 0));
		Assert.Equal(-2 * W, page.Table.transform.localPosition.x, 3);
	}

	[Theory]
	[InlineData(5, 0, 0f)]        // a tap: stays, snaps back
	[InlineData(100, 1, -W)]      // 0.39 of a page rounds up to one page
	[InlineData(300, 1, -W)]      // 1.18 pages: one
	[InlineData(340, 2, -2 * W)]  // 1.34 pages: two
	[InlineData(900, 3, -3 * W)]  // never past the last page
	[InlineData(-100, 0, 0f)]     // nothing before the first page
	public void DragReleaseMovesByTheDraggedPages(float dragLeft, int index, float x)
	{
		EngineLoop.Reset();
		var page = Pages(4);
		var drag = page.ContentPanel;
		UICamera.Notify(drag, "OnPress", true);
		page.Table.transform.localPosition = new Vector3(-dragLeft, 0, 0);
		UICamera.Notify(drag, "OnPress", false);
		EngineLoop.Run(15);
		Assert.Equal(index, page.CurrentIndex);
		Assert.Equal(x, page.Table.transform.localPosition.x, 3);
	}
}
