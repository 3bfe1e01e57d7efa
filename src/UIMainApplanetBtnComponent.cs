using UnityEngine;

/// <summary>
/// Applanet (black shop) button of the main window: shown while the player has black shop
/// offers, and kept so while the offer list changes; a click opens the applanet window.
/// </summary>
public class UIMainApplanetBtnComponent : MonoBehaviour
{
    private UIMainComponent parentComponent;
    private ViAsynCallback<ViStreamUInt16, ReceiveDataBlackShopItemProperty> _shopListCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataBlackShopItemProperty>();

    public void init(UIMainComponent parentComponent)
    {
        this.parentComponent = parentComponent;
    }

    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = _ApplanetBtnOnClick;
        _shopListCallback.End();
        Player.LocalPlayer.Property.BlackShopItemPropertyList.UpdateArrayCallbackList.Attach(_shopListCallback, _OnShopListChanged);
    }

    public void RemoveEventListener()
    {
        _shopListCallback.End();
    }

    public void Show()
    {
        bool show = ActivityManager.Instance.CheckApplanetOpenState();
        if (show != gameObject.activeSelf)
        {
            gameObject.SetActive(show);
            if (parentComponent != null)
            {
                // The parent lays out its buttons again only when visibility changes.
                parentComponent.Reposition();
            }
        }
    }

    private void _OnShopListChanged(uint eventID, ViStreamUInt16 key, ReceiveDataBlackShopItemProperty node)
    {
        Show();
    }

    private void _ApplanetBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_APPLANET_WND, 1);
    }
}
