using System;

/// <summary>
/// One exchange of an exchange activity: the exchange node from the server's config, and the
/// handler its item view sets to hear when the exchange state changes (raised whenever the
/// player's exchange counts, PlayerExchangeItemList, change).
/// </summary>
public class ExchangeActivityItemData : ActivityItemDataBase
{
    public ExchangeNodeProperty extraData;
    public UIDelegate.Dele OnExchangeStateChange;

    ViAsynCallback<ViReceiveDataNode, object> _exchangeCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public ExchangeActivityItemData()
    {
        Player.LocalPlayer.Property.PlayerExchangeItemList.CallbackList.Attach(_exchangeCallback, _OnExchangeListUpdate);
    }

    void _OnExchangeListUpdate(UInt32 eventID, ViReceiveDataNode node, object oldObject)
    {
        if (OnExchangeStateChange != null)
            OnExchangeStateChange();
    }
}
