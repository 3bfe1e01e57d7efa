/// <summary>
/// Currencies by item ID.
/// </summary>
public enum ECurrency
{
	E_YuanBao,
}
