/// <summary>
/// Enum whose single member, EQUIPPROP_BAG_DATA, has value 0.
/// </summary>
public enum GameItemViewType
{
    EQUIPPROP_BAG_DATA,
}
