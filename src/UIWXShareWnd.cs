/*
 * Controller for the share window: it binds the UIWXShareWndComponent panel under Anchors,
 * creating one if the prefab lacks it, and hands the share configuration to it.
 */
using UnityEngine;

public class UIWXShareWnd : ViewController
{
    private UIWXShareWndComponent _comp = null;

    public UIWXShareWndComponent Comp
    {
        get { return _comp; }
    }

    public UIWXShareWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public WeChatShareStruct weChatShareStruct = null;

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWXShareWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWXShareWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(WeChatShareStruct configStruct)
    {
        weChatShareStruct = configStruct;

        // Until AddReference binds the panel, the config is only stored in weChatShareStruct and
        // is not displayed.
        if (_comp != null)
        {
            _comp.SetData(configStruct);
        }
    }
}
