/*
 * Shows the guild shop window and routes purchase and refresh requests for its items to the
 * server. Opening or showing the window also brings up the shared bottom bar with three
 * currencies, and closing it closes that bar first. The close callback passed to the bottom bar
 * goes to the component's back button, so the bar's close control goes back the same way the shop
 * does.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUnionShopWnd : ViewController
{
    private UIUnionShopWndComponent _comp;

    public UIUnionShopWndComponent Comp
    {
        get { return _comp; }
    }

    public UIUnionShopWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        List<VirtualItemID> marketTypeList = new List<VirtualItemID>();
        // Currencies shown on the bottom bar while the shop is open: money, gold and faction
        // money; Show rebuilds the same list so a re-shown window shows the same bar.
        marketTypeList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        marketTypeList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        marketTypeList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        // The bottom bar is opened before base.Open, with this window as owner and text id 52010;
        // its close button runs _OnCloseCallBack.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 52010, marketTypeList);
        base.Open();
    }

    public override void Show()
    {
        List<VirtualItemID> marketTypeList = new List<VirtualItemID>();
        marketTypeList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        marketTypeList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        marketTypeList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 52010, marketTypeList);
        base.Show();
    }

    public override void Close()
    {
        // The bottom bar is closed before the base close, so it does not stay on screen after its
        // owner.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Looks for the component on the "Anchors" child and adds one when none is attached, so
        // _comp is set once this returns; it is then registered as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionShopWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionShopWndComponent>();
        }
        AddSubPanel(_comp);
    }

    private void _OnCloseCallBack()
    {
        // Reuses the component's back handler, which asks the controller's parent to go back; the
        // GameObject argument is not used there.
        _comp._BackBtnOnClick(null);
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // When the child that was popped is anything other than the bottom bar, the bottom bar is
        // put one depth above this window's panel so it stays drawn on top.
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }

    #region Method

    //购买公会商店物品
    public void RequestBuyUnionShopItem(uint BuyIndex)
    {
        // Only sends the purchase of the item at BuyIndex for the local player; the list is
        // redrawn when the server changes FactionShopItemList.
        PlayerCellInvoker.BuyFactionShopItem(Player.LocalPlayer, BuyIndex);
    }
    //刷新公会商店
    public void RequestRefreshUnionShop()
    {
        PlayerCellInvoker.RefreshFactionShop(Player.LocalPlayer);
    }
    #endregion

}
