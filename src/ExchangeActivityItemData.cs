/// <summary>
/// One exchange of an exchange activity: the exchange node from the server's config, and the
/// handler its item view sets to hear when the exchange state changes.
/// </summary>
public class ExchangeActivityItemData : ActivityItemDataBase
{
    public ExchangeNodeProperty extraData;
    public UIDelegate.Dele OnExchangeStateChange;
}
