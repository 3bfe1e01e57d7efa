/// <summary>
/// Notices sent to a faction.
/// </summary>
public enum FACTION_NOTICE
{
	FACTION_RECOMMEND,
}
