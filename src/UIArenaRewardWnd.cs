/// <summary>
/// Controller for the arena reward window; it reuses or adds the reward panel component on
/// "Anchors" and registers it as a sub-panel.
/// </summary>
public class UIArenaRewardWnd : ViewController
{
	private UIArenaRewardComponent _comp;

	public UIArenaRewardComponent Comp
	{
		get
		{
			return this._comp;
		}
	}

	public UIArenaRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
	{
	}

	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		this._comp = base.WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaRewardComponent>();
		if (this._comp == null)
		{
			this._comp = base.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaRewardComponent>();
		}
		base.AddSubPanel(this._comp);
	}
}
