/// <summary>
/// Subclass of SpaceBattleProgress that adds nothing of its own.
/// </summary>
public class MainCitySpace : SpaceBattleProgress
{
}
