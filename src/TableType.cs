/// <summary>
/// No named members; values come only from casts, and default(TableType) is 0.
/// </summary>
public enum TableType
{
}
