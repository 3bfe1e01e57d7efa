/*
 * Controller for the activity battle window. Open resets saveCount, which the component increments
 * once per finished progress cycle. AddReference finds or adds the component on Anchors and
 * registers it.
 */
using UnityEngine;

public class UIActivityBattleWnd : ViewController
{
    public uint saveCount;
    private UIActivityBattleWndComponent _comp;

    public UIActivityBattleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }

    public UIActivityBattleWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        saveCount = 0;
        base.Open();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").
            GetComponent<UIActivityBattleWndComponent>();

        if (_comp == null)
        {
            // AddComponent's result is held as IHUDObject and cast back to the component type.
            IHUDObject tPanelObj = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityBattleWndComponent>();
            _comp = tPanelObj as UIActivityBattleWndComponent;
        }

        AddSubPanel(_comp);
    }

}
