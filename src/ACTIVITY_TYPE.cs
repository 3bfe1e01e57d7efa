/// <summary>
/// Kinds of activity space; compared with the space's ActivityType value.
/// </summary>
public enum ACTIVITY_TYPE
{
	ACTIVITY_TYPE_BOSSINVADE,
	ACTIVITY_TYPE_KILLER,
	ACTIVITY_TYPE_RESCUE,
	ACTIVITY_TYPE_STARREBATE,
	ACTIVITY_TYPE_SWORDFIGHT,
	ACTIVITY_TYPE_TREASURE,
}
