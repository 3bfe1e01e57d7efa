/// <summary>
/// Controller for the arena best-rank window. It holds the battle result for its panel to read,
/// attaches the panel to "Anchors", and when the reward child closes it ends the settlement the
/// same way as the panel's no-reward branch.
/// </summary>
public class UIArenaBestRankViewWnd : ViewController
{
	private UIArenaBestRankViewComponent _comp;

	/// <summary>
	/// Read by UIArenaBestRankViewComponent.SetData while the panel is being built, so it must be
	/// set beforehand.
	/// </summary>
	public ArenaBattleResultProperty arenaBattleResultProperty;

	public UIArenaBestRankViewComponent Comp
	{
		get
		{
			return this._comp;
		}
	}

	public UIArenaBestRankViewWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
	{
	}

	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		// Uses the component already on "Anchors" or adds one, then registers it as a sub-panel.
		this._comp = base.WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaBestRankViewComponent>();
		if (this._comp == null)
		{
			this._comp = base.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaBestRankViewComponent>();
		}
		base.AddSubPanel(this._comp);
	}

	public override void Back()
	{
		// Read before base.Back, so the check sees the child that was open when Back was called.
		WndModuleDefine.WNDMODULE child = base.Child;
		base.Back();
		// Leaving the reward child destroys this window and moves the player to space 1.
		if (child == WndModuleDefine.WNDMODULE.WND_GETARENAREWARD)
		{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ARENABESTRANK);
			PlayerCellInvoker.GotoSpace(Player.LocalPlayer, 1u);
		}
	}

	public void SetData(ArenaBattleResultProperty arenaBattleResultProperty)
	{
		this.arenaBattleResultProperty = arenaBattleResultProperty;
	}
}
