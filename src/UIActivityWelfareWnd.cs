/*
 * Controls the activity and welfare window that hosts UIActivityWelfareComponent under its Anchors
 * object. Open and Show attach the shared bottom bar with a close callback that routes to the
 * component's back button. Close detaches the bar and releases the component's loaded content. The
 * window also holds flags read by the component: bResetTab and a one-shot "go to activity"
 * delegate. It keeps a set of activities already viewed, which decides the read state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivityWelfareWnd : ViewController
{
    private UIActivityWelfareComponent _comp;
    public UIActivityWelfareWnd(
        WndModuleDefine.WNDMODULE model,
        string wndName,
        string prefabName
    )
        : base(
            model,
            wndName,
            prefabName
			)
    {
    }

    public UIActivityWelfareComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    /// <summary>
    /// Time-limit gift tab data is refreshed before the base open, and activity data is requested
    /// from the server after it.
    /// </summary>
    public override void Open()
    {
        TimeLimitRechargeManger.Instance.RefreshLevelLimitTimeGiftTabData();
        base.Open();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, (int)UnitBottomAndtopCenterWndType.BottomAndtopWndType_ActivityContainWnd);
        ActivityManager.Instance.RequestActivityData();
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, (int)UnitBottomAndtopCenterWndType.BottomAndtopWndType_ActivityContainWnd);
        base.Show();
    }
    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);

        if (_comp != null)
        {
            _comp.ClearEventList();
        }
        base.Close();        
    }

    /// <summary>
    /// Leaving the arena reward child refreshes the tips of the VIP reward and give-money tabs
    /// before the child closes.
    /// </summary>
    public override void CloseChild()
    {
        if (Child == WndModuleDefine.WNDMODULE.WND_GETARENAREWARD)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_VIP_REWARD);
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_GIVE_MONEY);
        }
        base.CloseChild();
    }

    /// <summary>
    /// Read by the component's AddReference to decide whether Refresh resets the last tab index.
    /// Switching to any child sets it to false.
    /// </summary>
    public bool bResetTab = true;

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        bResetTab = false;
        base.SwitchToChild(type);
    }


    public void GotoRechargeWnd()
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIP_WND);
        AllWndInstance.Instance.VIPWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND);
    }

    public override void Back()
    {
        base.Back();
        if (AllWndInstance.Instance.MainBottomWndInstance.IsOpen())
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(UIMainBottomWnd.Depth);
    }

    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    /// <summary>
    /// Uses the component already on Anchors or adds one, then registers it as a sub panel so it
    /// follows the window's lifecycle.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityWelfareComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityWelfareComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// 打开子窗口 
    /// </summary>
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

        //放在mainbottom面板上层
        if (type!=WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(this.WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }


    public void RefreshTab()
    {
        _comp.Refresh(_comp._dragPanel.ScrollValue);
    }

    public UIDelegate.Dele _onActivityNeedShow { get; private set; }

    public void SetGoToNeedActivityDele(UIDelegate.Dele endDele)
    {
        _onActivityNeedShow = endDele;
    }

    public void ClearGoToNeedActivityDele()
    {
        _onActivityNeedShow = null;
    }

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }
    Dictionary<uint, ActivityTabData> ReadedActivityDic = new Dictionary<uint, ActivityTabData>();
    /// <summary>
    /// The key packs the effective action type and the id: the oas action type overrides the ahp
    /// one when positive. Example: type 12 and id 3 give key 1203. A key already present keeps its
    /// first entry.
    /// </summary>
    public void AddReadActivity(ActivityTabData value)
    {
        uint actionType = value.ahp.ActionType;
        if (value.oas != null && value.oas.ActionType.Value > 0)
        {
            actionType = (uint)value.oas.ActionType.Value;
        }
        uint key = actionType * 100 + (uint)value.id;
        if (!ReadedActivityDic.ContainsKey(key))
        {
            ReadedActivityDic[key] = value;
        }
    }

    public bool IsReadedActivity(ActivityTabData value)
    {
        uint actionType = value.ahp.ActionType;
        if (value.oas != null && value.oas.ActionType.Value > 0)
        {
            actionType = (uint)value.oas.ActionType.Value;
        }

        // Action types listed in ConstValue.ActivityReadPointList always count as read, whatever
        // is in the dictionary.
        if (ConstValue.ActivityReadPointList.Value.Contains((int)actionType))
        {
            return true;
        }
        uint key = actionType * 100 + (uint)value.id;
        return ReadedActivityDic.ContainsKey(key);
    }
}
