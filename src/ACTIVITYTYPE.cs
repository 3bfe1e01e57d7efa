/// <summary>
/// Kinds of activity space; compared with the space's ActivityType byte.
/// </summary>
public enum ACTIVITYTYPE
{
	ACTIVITY_TYPE_SPECIAL_FIGHT,
}
