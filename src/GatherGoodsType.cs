/// <summary>
/// Four gather goods kinds; None is last, with value 3.
/// </summary>
public enum GatherGoodsType
{
    EquipMent,
    Crystal,
    Material,
    None,
}
