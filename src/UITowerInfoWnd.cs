/*
 * Window controller that binds a UITowerInfoWndComponent on its Anchors child, adding one when the
 * prefab lacks it, and registers it as a sub panel. SetData forwards to that component, and the
 * call is dropped if AddReference has not run yet.
 */
using UnityEngine;

public class UITowerInfoWnd : ViewController
{
    UITowerInfoWndComponent _comp;
    public UITowerInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UITowerInfoWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    #region Overrides
    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerInfoWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerInfoWndComponent>();
        }
        AddSubPanel(_comp);
    }
    #endregion

    public void SetData(CraftSpace data)
    {
        if(_comp != null)
            _comp.SetData(data);
    }

}
