/*
 * Controller for the buy-extra-challenge window. It finds or adds the UIChanllengeBuyComponent
 * under "Anchors", registers it as a sub panel and forwards BuyChanllenge to it.
 */
using UnityEngine;

public class UIChanllengeBuy : ViewController
{
    private UIChanllengeBuyComponent _comp;

    public UIChanllengeBuy(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
    : base(model, wndName, prefabName, -1)
    {
    }

    /// <summary>
    /// 获得组件
    /// </summary>
    public UIChanllengeBuyComponent Comp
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
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIChanllengeBuyComponent>();

        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIChanllengeBuyComponent>();
        }
        AddSubPanel(_comp);
    }

    public void BuyChanllenge(OnChanllengeBuyCallBack _callback, ReceiveDataActivityProperty activityProperty,int activityType)
    {
        // Before AddReference has run there is no component, so the call is dropped and nothing is
        // shown.
        if(_comp!=null)
        {
            _comp.BuyChanllenge(_callback, activityProperty, activityType);
        }
    }
}
