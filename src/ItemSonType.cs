/// <summary>
/// Enum of item sub-types; only Equip_Book is declared.
/// </summary>
public enum ItemSonType
{
    Equip_Book,
}
