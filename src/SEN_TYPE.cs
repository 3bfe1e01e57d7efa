/// <summary>
/// Scene types, as GetSenceType returns them.
/// </summary>
public enum SEN_TYPE
{
	SEN_TYPE_CITY,
}
