/*
 * Window controller for the VIP screen: it binds the UIVIPComponent panel and docks itself into
 * the shared bottom bar whenever it opens or shows. It releases the bar on close. It watches the
 * local player's VIP level and VIP purchase list, and funnels both kinds of change into the single
 * RewardBuyStateCallback. It also wraps lookups into the VipRewardStruct table, whose row count
 * sets the top VIP level.
 */
using System;
using UnityEngine;

public class UIVIPWnd : ViewController
{
    private UIVIPComponent _comp = null;
    public UIVIPComponent comp
    {
        get{ return _comp; }
    }
    private ViAsynCallback<ViReceiveDataNode, System.Object> _vipLevelUpdateCallback = new ViAsynCallback<ViReceiveDataNode, System.Object>();
    private ViAsynCallback<ViReceiveDataNode, System.Object> _buyStateUpdateCallback = new ViAsynCallback<ViReceiveDataNode, System.Object>();
    /// <summary>
    /// When true, each Show jumps the panel straight to its recharge view.
    /// </summary>
    public bool bAutoSwitchToDepositWnd = false;

    public int Max_VIP_Level = 15;
    public int Min_VIP_Level = 0;

    /// <summary>
    /// Invoked on either a VIP level change or a purchase-list change; cleared in
    /// DeleteEventListener.
    /// </summary>
    public System.Action RewardBuyStateCallback = null;

    public UIVIPWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();

        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1246);
        
    }

    public override void Show()
    {
        // Show repeats the bottom-bar docking done in Open, so the bar is attached again each time
        // the window is shown.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1246);

        base.Show();

        if (bAutoSwitchToDepositWnd)
        {
            comp.SwitchToRecharge();
        }
    }

    public void _OnCloseCallBack()
    {
        // A close from the bottom bar goes through the panel's own back handler, with no clicked
        // object.
        _comp._BackBtnOnClick(null);
    }

    public override void Close()
    {
        // The bottom bar is released before the base close runs.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            // After any child other than the bottom bar itself is popped, the bar is placed one
            // depth above this window's panel so it draws on top.
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIVIPComponent>();
        if (null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIVIPComponent>();

        }
        AddSubPanel(_comp);

        // The highest level is the last row index: a table with 16 rows gives 15.
        Max_VIP_Level = ViSealedDB<VipRewardStruct>.Datas.Count - 1;

    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_vipLevelUpdateCallback, onVIPLevelUpdate);
        Player.LocalPlayer.Property.VipBuyList.CallbackList.Attach(_buyStateUpdateCallback, onBuyStateUpdate);
    }

    private void onBuyStateUpdate(uint eveitID, ViReceiveDataNode node, System.Object old)
    {
        if (RewardBuyStateCallback != null)
        {
            RewardBuyStateCallback();
        }
    }

    private void onVIPLevelUpdate(uint eveitID, ViReceiveDataNode node, System.Object old)
    {
        if (RewardBuyStateCallback != null)
        {
            RewardBuyStateCallback();
        }
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _vipLevelUpdateCallback.End();
        _buyStateUpdateCallback.End();
        RewardBuyStateCallback = null;
    }

    public RewardStruct currentWeeklyReward { get; set; }

    public VipRewardStruct GetVRS(int vipLevel)
    {
        // Levels above Max_VIP_Level log a message and return null, so callers must handle null.
        if (vipLevel > Max_VIP_Level)
        {
            HayDebug.Log("the VIP Level is > Max_VIP_Level,please check the config file");
            return null;
        }
        return ViSealedDB<VipRewardStruct>.Data(vipLevel);
    }

    public VipRewardStruct GetPlayerVIP()
    {
        return ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel);
    }
    
    public bool HasAnyValidVIPRewardCanBuy()
    { 
        return hasAnyRewardCanBuy();
    }

    private bool hasAnyRewardCanBuy()
    {
        // Returns true at the first purchase entry whose value is 1, and false when there is none,
        // including when the list is empty.
        foreach (var pair in Player.LocalPlayer.Property.VipBuyList.Array)
        {
            if (pair.Value.Property.Value == 1)
            {
                return true;
            }
        }

        return false;
    }
}
