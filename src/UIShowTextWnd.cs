/*
 * Hosts the show-text window. AddReference finds the UIShowTextComponent on "Anchors", adds one if
 * the prefab has none, and registers it as a sub-panel; Open and Close only defer to the base
 * class.
 */
using UnityEngine;
public class UIShowTextWnd : ViewController
{
    private UIShowTextComponent _comp;

    public UIShowTextWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
            : base(model, wndName, prefabName , -1)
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIShowTextComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIShowTextComponent>();
        }
        AddSubPanel(_comp);
    }
}
