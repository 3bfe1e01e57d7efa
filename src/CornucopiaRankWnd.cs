/*
 * Window controller for the cornucopia rank view. Open and Show register it with the main bottom
 * bar, and Close unregisters it. The bar's close callback is routed to the component's back-button
 * handler.
 */
using UnityEngine;


public class CornucopiaRankWnd : ViewController
{
    public CornucopiaRankWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
    base(model, wndName, prefabName, -1)
    { }
    public CornucopiaRankWndComponent Comp { get; private set; }

    public override void Open()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 60000);
        base.Open();
    }
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 60000);
        base.Show();
    }
    public override void Close()
    {
        base.Close();
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
    }

    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (Comp != null)
        { }
    }
    public override void AddReference()
    {
        base.AddReference();
        // Uses the component already on "Anchors" if there is one, otherwise adds it.
        Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<CornucopiaRankWndComponent>();
        if (Comp == null)
        {
            Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<CornucopiaRankWndComponent>();
        }
        AddSubPanel(Comp);
    }

    void _OnCloseCallBack()
    {
        if (Comp != null)
        {
            Comp._BackBtnOnClick(null);
        }
    }
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        if (Comp != null)
        {
            if (type == WndModuleDefine.WNDMODULE.WND_RULE_VIEW)
            {
                UIPanel Canvan = AllWndInstance.Instance.RuleViewWndInstance.WndRootGameobject.GetComponent<UIPanel>();
                UIPanel Panel = AllWndInstance.Instance.RuleViewWndInstance.WndRootGameobject.transform.Find("Anchors/Rule/Panel").GetComponent<UIPanel>();

                // Lifts the rule view above this window's black panel. For example, a black panel
                // at depth 10 gives depth 11 for the rule canvas and depth 12 for its inner panel.
                Canvan.depth = Comp.theForBlackPanel.depth + 1;
                Panel.depth = Canvan.depth + 1;
            }
        }
    }
}
