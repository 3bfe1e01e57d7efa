/// <summary>
/// Controller for the arena fight-record window; it attaches the record panel to the "Anchors"
/// child, reusing an existing component or adding one, and registers it as a sub-panel.
/// </summary>
public class UIArenaFightRecordWnd : ViewController
{
	private UIArenaFightRecordComponent _comp;

	public UIArenaFightRecordComponent Comp
	{
		get
		{
			return this._comp;
		}
	}

	public UIArenaFightRecordWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
	{
	}

	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
	{
		this._comp = base.WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaFightRecordComponent>();
		if (this._comp == null)
		{
			this._comp = base.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaFightRecordComponent>();
		}
		base.AddSubPanel(this._comp);
	}
}
