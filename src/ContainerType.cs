/// <summary>
/// Container kinds; EQUIP_PANEL is the only member, with value 0.
/// </summary>
public enum ContainerType
{
    EQUIP_PANEL,
}
