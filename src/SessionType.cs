/// <summary>
/// Session kinds: Game, value 0, and HighPri, value 1.
/// </summary>
public enum SessionType
{
    Game,
    HighPri,
}
