/// <summary>
/// 据点等级（从高到低）
/// </summary>
public enum EJudianLevel
{
    Invalid = 0,
    High = 1,
    Middle = 2,
    Primary = 3,
    Low = 4,
}
