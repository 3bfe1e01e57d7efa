/*
 * Checks that a server select row fills its sprites and label from a server's id, state and name,
 * or from a category when it is a title row. Each test builds a bare row with Row(), calls one
 * Init overload and steps the engine one frame. Only then does it read the widgets.
 */
using UnityEngine;
using Xunit;
using S = ServerOption.EServerStatus;

// One row of the server select window (ServerOption): a server with its state, or a category title.
public class ServerSelectTests
{
	/// <summary>
	/// Adds the three button components that the title test reads back, then wires each sprite
	/// child and the name label into the row's public fields, so Init finds every widget set.
	/// </summary>
	static ServerOption Row()
	{
		var go = new GameObject("Server");
		go.AddComponent<UIButton>(); go.AddComponent<UIButtonOffset>(); go.AddComponent<UIButtonScale>();
		var row = go.AddComponent<ServerOption>();
		UISprite S(string n) { var c = new GameObject(n); c.transform.parent = go.transform; return c.AddComponent<UISprite>(); }
		row.sprtBackground = S("Bg"); row.sprtServerState = S("State"); row.sprtExistRole = S("Role");
		row.sprtUnderLine = S("Line"); row.sprtTitle = S("Title");
		var l = new GameObject("Name"); l.transform.parent = go.transform; row.lblServerName = l.AddComponent<UILabel>();
		return row;
	}

	[Theory]
	[InlineData(S.ESS_NORMAL, "2_recom", "2_domain")]
	[InlineData(S.ESS_FULL, "huobao", "2_domain")]
	[InlineData(S.ESS_MAINTAIN, "weihu", "2_ProgressBG")]
	public void ServerRowShowsItsStateAndName(S state, string stateSprite, string background)
	{
		EngineLoop.Reset();
		var row = Row();
		row.Init(7, false, state, "S7");
		// One frame lets the row's engine callbacks run before the widgets are read; the
		// assertions hold only after it.
		EngineLoop.Step();
		Assert.Equal(7u, row.serverId);
		Assert.Equal(stateSprite, row.sprtServerState.spriteName);
		Assert.Equal(background, row.sprtBackground.spriteName);
		Assert.Equal("S7", row.lblServerName.text);
		Assert.False(row.sprtExistRole.enabled);
		Assert.False(row.sprtTitle.enabled);
	}

	[Fact]
	public void TitleRowShowsItsCategoryAndTakesNoClicks()
	{
		EngineLoop.Reset();
		var row = Row();
		row.Init(ServerOption.EServerCategory.ESC_ALL_SERVER);
		EngineLoop.Step();
		Assert.Equal("suoyoufuwuqi", row.sprtTitle.spriteName);
		Assert.True(row.sprtTitle.enabled && row.sprtUnderLine.enabled);
		Assert.False(row.lblServerName.enabled);
		Assert.False(row.GetComponent<UIButton>().enabled);
	}
}
