/// <summary>
/// 侠客职业
/// </summary>
public enum eServantJobType
{
    Assault = 1,
    Alley = 2,
    Blaster = 3,
    Gunner = 4,
}
