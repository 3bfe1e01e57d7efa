/// <summary>
/// Five members, numbered 0 to 4 implicitly in declaration order.
/// </summary>
public enum DropItemType
{
    T_GouyuType,
    T_Zhenqi,
    T_Baoxiang,
    T_Jinbi,
    T_SkillBar,
}
