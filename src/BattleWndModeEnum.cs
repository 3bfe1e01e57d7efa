/// <summary>
/// Battle window modes for tower battles: fighting or waiting.
/// </summary>
public enum BattleWndModeEnum
{
    BATTLE_TOWER_FIGHTING,
    BATTLE_TOWER_WAIT,
}
