public class ExchangeActivityItemData
{
}
