/// <summary>
/// Enum of level-limited functions; only Legion is declared.
/// </summary>
public enum LevelLimitFunctionEnum
{
    Legion,
}
