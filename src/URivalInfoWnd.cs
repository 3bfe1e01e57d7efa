/// <summary>
/// The window that shows a rival's details; its prefab carries everything it shows.
/// </summary>
public class URivalInfoWnd : ViewController
{
	public URivalInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1) { }
}
