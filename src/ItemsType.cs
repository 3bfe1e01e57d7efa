/// <summary>
/// Enum of item kinds, declaring SERVANT_CLIP and STAR only.
/// </summary>
public enum ItemsType
{
    SERVANT_CLIP,
    STAR,
}
