/*
 * Window controller for the festival exchange screen. Open and Show both attach the shared bottom
 * bar, titled with text 3140, whose back action goes through the panel's back handler, and Close
 * removes the bar. Callers set rechargeFestivalProperty before showing, because the panel reads
 * the event from here on every Show.
 */
using UnityEngine;

public class UIActivityFestivalWnd : ViewController
{
    private UIActivityFestivalWndComponent _comp;
    public UIActivityFestivalWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName,-1)
    {
    }
    public RechargeFestivalProperty rechargeFestivalProperty;
    public UIActivityFestivalWndComponent Comp { get { return _comp; } }

    public override void Open()
    {
        base.Open();
        
        //添底栏界面
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 3140);
    }
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack,3140);
        base.Show();
    }
    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }
    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void AddReference()
    {
        base.AddReference();

        // The panel component lives on the Anchors child; it is added at run time if the prefab
        // lacks it, then registered as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityFestivalWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityFestivalWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
