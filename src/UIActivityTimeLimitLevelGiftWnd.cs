/*
 * Window controller for the level-gated recharge gift screen. On Open it first prunes expired
 * gifts in TimeLimitRechargeManger and registers with the bottom bar. It then turns the manager's
 * header list into ActivityTabData entries and hands them to its component to build the tab list.
 * Closing or hiding clears the manager's recharge-in-progress flag. The bottom bar's close action
 * is routed to the component's back button.
 */
using System;
using System.Collections.Generic;

public class UIActivityTimeLimitLevelGiftWnd : ViewController
{
    UIActivityTimeLimitLevelGiftWndComponent _comp;
    /// <summary>
    /// Rebuilt from headers by InitTabDataList, both here on Open and from
    /// TimeLimitRechargeManger.AddInTabData.
    /// </summary>
    public List<ActivityTabData> TabDatalist = new List<ActivityTabData>();

    public UIActivityTimeLimitLevelGiftWndComponent Comp
    {
        get { return _comp; }
    }

    public UIActivityTimeLimitLevelGiftWnd( WndModuleDefine.WNDMODULE model,  string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

    public override void Open()
    {
        TimeLimitRechargeManger.Instance.RefreshLevelLimitTimeGiftTabData();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack,  0);
        base.Open();
        // Built after pruning, so gifts that expired before opening do not become tabs.
        InitTabDataList(TimeLimitRechargeManger.Instance.GetListInActivity);
        if (Comp != null)
        {
            Comp.InitDragList(TabDatalist);
        }
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack , 0);
        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
        TimeLimitRechargeManger.Instance.IsInTimeLimitReChargeCallBack = false;
    }

    public override void Hide()
    {
        base.Hide();
        TimeLimitRechargeManger.Instance.IsInTimeLimitReChargeCallBack = false;
    }

    void _OnCloseCallBack()
    {
        // Closing from the bottom bar takes the same path as the component's back button.
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        base.AddReference();
        // Uses the component already on the Anchors child, adds one if it is absent, and registers
        // it as a sub-panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityTimeLimitLevelGiftWndComponent>();
        if (_comp == null)
        {
            _comp =WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityTimeLimitLevelGiftWndComponent>();
        }
        AddSubPanel(_comp);
    }


    public void  InitTabDataList(List<ActionHeaderProperty> list)
    {
        if (TabDatalist.Count > 0)
        {
            // Cleared before refilling, so repeated calls replace the tabs instead of appending to
            // them.
            TabDatalist.Clear();
        }
        for (int i = 0;i < list.Count; i++)
        {
            ActionHeaderProperty item = list[i];
            TabDatalist.Add(getTabData(item));

        }
    }

    ActivityTabData getTabData(ActionHeaderProperty a)
    {
        ActivityTabData tabData = makeTabData(a);

        return tabData;
    }

    public ActivityUIConfigStruct GetUIConfig(OperatorActionType t)
    {
        List<ActivityUIConfigStruct> datas = ViSealedDB<ActivityUIConfigStruct>.Datas;
        for (int i = 0, max = datas.Count; i < max; i++)
        {
            if (datas[i].ActionType.Value == (int)t)
            {
                return datas[i];
            }
        }

        return null;
    }

    ActivityTabData makeTabData(ActionHeaderProperty a)
    {
        ActivityTabData tabData = new ActivityTabData();
        tabData.isLocal = false;
        tabData.ahp = a;
        tabData.oas = null;
        tabData.showIndex = a.Index;

        tabData.iconName = string.Empty;
        tabData.tipOnce = false;

        //图标配置，[累充]通过AccumulateType找；[活动]通过type找
        if (a.AccumulateType > 0)
        {
            AccumulateActivityClientConfigStruct aacConfig = ViSealedDB<AccumulateActivityClientConfigStruct>.Data(a.AccumulateType);
            if (aacConfig != null)
            {
                tabData.iconName = aacConfig.ActivityIcon;
            }
        }
        else
        {
            ActivityUIConfigStruct ascConfig = GetUIConfig(tabData.type);
            if (ascConfig != null)
            {
                tabData.iconName = ascConfig.ActivityIcon;
                // Any nonzero TipOnce means true.
                tabData.tipOnce = ascConfig.TipOnce == 0 ? false : true;
            }
        }

        return tabData;
    }
}
