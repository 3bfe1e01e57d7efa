/// <summary>
/// Controller for the login-compensation window. On Open and Show it registers with the bottom bar
/// using text 107360 and a close callback that runs the component's back action, and on Close it
/// unregisters. The component is found under Anchors, added there if missing, and registered as a
/// sub-panel; on reconnect it re-attaches its property listener.
/// </summary>
public class UILoginCompensateWnd : ViewController
{
    private UILoginCompensateWndComponent _comp;

    public UILoginCompensateWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}
	
	public UILoginCompensateWndComponent Comp
	{
        get
        {
			return _comp;
        }
	}
	
	public override void  Open()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 107360);
        base.Open();
    }
    
	public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 107360);
        base.Show();
    }
	
	public override void Close()
	{
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
	}
	
	public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILoginCompensateWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILoginCompensateWndComponent>();
        }
	    AddSubPanel(_comp);
    }

    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }
    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (_comp != null)
        {            
            _comp.ReconnectHandle();
        }
    }
}
