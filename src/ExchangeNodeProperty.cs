public class ExchangeNodeProperty
{
}
