/// <summary>
/// An item shown on a settle (battle result) window.
/// </summary>
public class SettleItemDataBase : ItemDataBase
{
}
