/*
 * Controller for the touch notice window. The ShowMessage overloads set the title and content and
 * decide what the component's OnClose calls. With no custom delegate, OnClose points at
 * _CloseBtnOnClick, which deactivates the window. The delegate overloads instead hand the caller's
 * delegate to the component through SetDelegate.
 */
using UnityEngine;

public class TouchNoticeWnd :ViewController
{
    private UIDelegate.Dele _closeDele;

    private TouchNoticeComponent _comp;
    
    public TouchNoticeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<TouchNoticeComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<TouchNoticeComponent>();
        }
        AddSubPanel(_comp);
    }

    public void ShowMessage(string title, string content)
    {
        _closeDele = null;
        _comp.OnClose = _CloseBtnOnClick;
        _comp.SetContent(content);
        _comp.SetTitle(title);
    }
    public void ShowMessageWithColor(string title, string content,string color)
    {
        _closeDele = null;
        // Unlike ShowMessage, this leaves OnClose as the last call or AddEventListener set it.
        _comp.SetContent(content,color);
        _comp.SetTitle(title);
    }
    public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele)
    {
        _closeDele = CloseDele;
        // This call sets _closeDele back to null and OnClose to _CloseBtnOnClick. The supplied
        // delegate therefore takes effect only through the SetDelegate call after it.
        ShowMessage(title, content);
        _comp.SetDelegate(CloseDele);
    }

    public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele, string color)
    {
        _closeDele = CloseDele;
        ShowMessageWithColor(title, content, color);
        _comp.SetDelegate(CloseDele);
    }
    /// <summary>
    /// Sets the default close handler without calling the base version.
    /// </summary>
    public override void AddEventListener()
    {
        _comp.OnClose = _CloseBtnOnClick;
    }

    /// <summary>
    /// The empty override means the base version does not run.
    /// </summary>
    public override void DeleteEventListener()
    {

    }

    private float _GetResourceNessary()
    {
        return ResourceManager.Progress.Perc;
    }

    private void _CloseBtnOnClick()
    {
        if (_closeDele != null)
        {
            _closeDele();
        }
        else
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        }
    }
}
