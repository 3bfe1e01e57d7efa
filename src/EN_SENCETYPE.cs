/// <summary>
/// Scene types, as GetSenceType returns them.
/// </summary>
public enum EN_SENCETYPE
{
	EN_SPACE_BATTLE,
}
