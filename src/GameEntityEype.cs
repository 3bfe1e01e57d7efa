/// <summary>
/// Kinds of battle entity.
/// </summary>
public enum GameEntityEype
{
	HERO,
	NPC,
	PLAYER_SERVANT,
	SERVANT,
}
