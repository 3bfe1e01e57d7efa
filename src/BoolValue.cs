/// <summary>
/// A yes/no column of the data tables.
/// </summary>
public enum BoolValue
{
	FALSE = 0,
	TRUE = 1,
}
