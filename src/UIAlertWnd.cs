/*
 * Wraps the alert popup window. AddReference takes the component on the "Anchors" child, adding
 * one if none is there, and registers it as a sub panel. SetData, SetDataForVipBuyCountTips and
 * SetCostNum forward to that component and do nothing until AddReference has set it. The VIP
 * variant raises the component's style flag before forwarding, so the alert drawn by that call
 * uses the VIP purchase layout.
 */
using System.Collections;
using UnityEngine;




// 弹出窗口第一级Panel

public class UIAlertWnd : ViewController
{
	private UIAlertWndCompoent _comp;

    public enum E_AlertWndPriority
    {
        //置顶显示
        E_AlertWndPriority_TopMost,
        //正常显示
        E_AlertWndPriority_Normal,
    };

    // The button value that SetData's buttons flag shows and the callback receives.
    public enum E_AlertButtonPress
    {
        E_AlertButtonPress_Confirm = UIAlertWndCompoent.BUTTON_CONFIRM,
    }

    public UIAlertWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
		
	}

	public UIAlertWndCompoent Comp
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
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIAlertWndCompoent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIAlertWndCompoent>();
		}
		AddSubPanel(_comp);
	}

	public void SetData(string title, string dec, int buttons = UIAlertWndCompoent.BUTTON_CONFIRM, UIDelegate.Dele<int, ArrayList> callBack = null,
        ArrayList callBackData = null, string confirmText = null, string explain = null,E_AlertWndPriority priority = E_AlertWndPriority.E_AlertWndPriority_Normal)
	{
		if (_comp != null)
		{
			_comp.SetData(title, dec, buttons, callBack, callBackData, confirmText, explain, priority);
		}
	}
    public void SetDataForVipBuyCountTips(string title, string dec, int buttons, UIDelegate.Dele<int, ArrayList> callBack = null,
       ArrayList callBackData = null, string confirmText = null, string explain = null, E_AlertWndPriority priority = E_AlertWndPriority.E_AlertWndPriority_Normal)
    {
        if(_comp != null)
        {
            _comp.needShowVipBuyCountStyle = true;
            _comp.SetData(title, dec, buttons, callBack, callBackData, confirmText, explain, priority);
        }
    }


    /// <summary>
    /// Call this before SetDataForVipBuyCountTips, because the cost is read while that call draws
    /// the VIP layout.
    /// </summary>
    public void SetCostNum(int cost)
    {
        if(_comp != null)
        {
            _comp.SetCostNum(cost);
        }
        
    }
}
