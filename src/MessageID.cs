/// <summary>
/// Messages attached to an entity's event caller.
/// </summary>
public enum MessageID
{
	ACTOR_FIRST_CREATE,
}
