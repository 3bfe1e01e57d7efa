
/// <summary>
/// Registers the TestHudComponent on the window root as its sub-panel, adding the component when
/// the prefab lacks it, and exposes it through testHudComponent. Open and Close only call the base
/// versions.
/// </summary>
public class TestHudWnd : ViewController
{
    private TestHudComponent _testHudComponent;

    public TestHudWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        
    }

    public TestHudComponent testHudComponent 
    {
        get
	    {
            return _testHudComponent;
	    }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _testHudComponent = WndRootGameobject.GetComponent<TestHudComponent>();
        if (_testHudComponent == null)
        {
            _testHudComponent = WndRootGameobject.AddComponent<TestHudComponent>();
        }
        AddSubPanel(_testHudComponent);
    }
}
