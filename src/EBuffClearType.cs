/// <summary>
/// Single member, implicitly 0, which is also the default value.
/// </summary>
public enum EBuffClearType
{
    EBuffClearType_LevelOver,
}
