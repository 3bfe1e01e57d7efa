/*
 * Window controller for the servant level-up screen. AddReference finds or adds the panel
 * component on the Anchors child and registers it as a subpanel. SetData forwards the servant to
 * that panel and does nothing until AddReference has run.
 */
using UnityEngine;

public class UIServantLevelUpWnd : ViewController
{
	private UIServantLevelUpWndComponent _comp;

    public UIServantLevelUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UIServantLevelUpWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();

    }
    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantLevelUpWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantLevelUpWndComponent>();
        }

        AddSubPanel(_comp);

    }


    public void SetData(ServantInPlayerProperty servantInPlayerProperty)
    {
        if (_comp != null)
        {
            _comp.SetData(servantInPlayerProperty);
        }
    }
}
