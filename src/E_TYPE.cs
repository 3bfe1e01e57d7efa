/// <summary>
/// Kinds of entity.
/// </summary>
public enum E_TYPE
{
	E_TYPE_CHARACTER,
}
