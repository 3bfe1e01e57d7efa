/// <summary>
/// Battle formation kinds; Normal is the zero default value.
/// </summary>
public enum BattleFormationType
{
    Normal,
    Tower,
}
