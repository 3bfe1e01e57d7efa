/*
 * Window controller for the accumulated-charge panel. It holds the property and level list the
 * panel reads on every Show, plus readDic, the tab indices already clicked, which lasts beyond the
 * panel's Show and Hide. AddReference finds or adds the panel on the Anchors child. Open and Show
 * open the bottom bar, whose close callback is routed to the panel's back handler, and Close
 * closes the bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAccumulateChargeWnd : ViewController
{
    /// <summary>
    /// Must be assigned before the window is shown; the panel reads this field and the level list
    /// in initView.
    /// </summary>
    public DailyRechargeProperty DailyRechargeProperty;
    public List<DaliyRechargeLevel> DaliyRechargeLevelList;

    private UIAccumulateChargeComponent _comp;
    public bool isRead;
    public Dictionary<int, int> readDic = new Dictionary<int, int>();

    public UIAccumulateChargeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }

    public UIAccumulateChargeComponent Comp
    { 
        get {return _comp; } 
    }

    public override void Open()
    {
        base.Open();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack,3120);
        // Set only in Open, not in Show.
        isRead = true;
    }
    
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 3120);
        base.Show();
    }

    void _OnCloseCallBack()
    {
        // Relies on _comp, which AddReference assigns.
        _comp._BackBtnOnClick(null);
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }
    
    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").
                GetComponent<UIAccumulateChargeComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").
                gameObject.AddComponent<UIAccumulateChargeComponent>();
        }

        AddSubPanel(_comp);
    }

}
