/*
 * Controller for the experience purchase window. AddReference finds the UIBuyExpPanelComponent on
 * the "Anchors" child, adds one when the prefab has none, and registers it as a sub panel. Comp
 * returns it and is null until AddReference has run.
 */
using UnityEngine;

public class UIBuyExpPanelWnd : ViewController
{

    public UIBuyExpPanelWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
    {

    }

    private UIBuyExpPanelComponent _comp;
    public UIBuyExpPanelComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    /// <summary>
    /// 打开组件
    /// </summary>
    public override void Open()
    {
        base.Open();
        

    }

    /// <summary>
    /// 添加组件引用
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBuyExpPanelComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBuyExpPanelComponent>();
        }
        AddSubPanel(_comp);
        

    }
}
