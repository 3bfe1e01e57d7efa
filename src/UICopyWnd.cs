/*
 * Window controller for the chapter panel. AddReference finds or attaches the UICopyComponent on
 * the "Anchors" child and registers it as a sub-panel, and SetCurrentChapter forwards to it.
 */
using UnityEngine;

public class UICopyWnd:ViewController
{
    private UICopyComponent _comp;

    public UICopyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UICopyComponent Comp
    {
        get
        {
            return this._comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        this._comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UICopyComponent>();
        // Adds the component when the prefab lacks one, so a panel is registered in either case.
        if (this._comp == null)
        {
            this._comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICopyComponent>();
        }

        AddSubPanel(this._comp);

    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        base.CallbackDeactiveWnd(_OpenMode);
    }

    public override void CallbackDestoryWnd()
    {
        base.CallbackDestoryWnd();
    }

    public void SetCurrentChapter()
    {
        // _comp is null until AddReference runs, so calls before that do nothing.
        if (this._comp != null)
        {
            this._comp.SetCurrentChapter();
        }

    }
}
