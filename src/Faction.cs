/// <summary>
/// The side a battle entity fights on.
/// </summary>
public enum Faction
{
	AllTrap,
	ENEMY,
	FACTION_GOOD,
	FRIEND,
	PLAYER,
	PLAYER_ENEMY,
	PLAYER_FRIEND,
	Trap,
}
