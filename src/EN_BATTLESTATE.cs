/// <summary>
/// Battle formation states.
/// </summary>
public enum EN_BATTLESTATE
{
	EN_BATTLEGUARD,
}
