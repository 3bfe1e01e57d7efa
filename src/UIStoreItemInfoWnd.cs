/*
 * Window controller for the store item detail panel. AddReference finds or adds the
 * UIStoreItemInfoComponent on the Anchors child and registers it, and SetData forwards a store
 * item to it but does nothing before that binding.
 */
using UnityEngine;

public class UIStoreItemInfoWnd : ViewController
{
    private UIStoreItemInfoComponent _comp;

    public UIStoreItemInfoComponent Comp
    {
        get { return _comp; }
    }
    
    public UIStoreItemInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    /// <summary>
    /// 窗口上层提供的基本函数：初始化组件事件引用等
    /// </summary>
    public override void AddReference()
    {
        // Reuses an existing component or adds one, so after AddReference _comp is set.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIStoreItemInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIStoreItemInfoComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(StoreItemProperty property)
    {
        if (_comp != null)
        {
            _comp.SetData(property);
        }
    }
    
}
