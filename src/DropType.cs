/// <summary>
/// Two members, implicitly 0 and 1 in declaration order.
/// </summary>
public enum DropType
{
    DROP_TYPE_ITEM_MENTAL,
    DROP_TYPE_HERO,
}
