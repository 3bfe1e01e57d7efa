public class SettleItemDataBase
{
}
