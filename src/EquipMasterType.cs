/// <summary>
/// Three members, implicitly 0, 1 and 2 by position.
/// </summary>
public enum EquipMasterType
{
    STAR,
    STRENG,
    UPGRADE,
}
