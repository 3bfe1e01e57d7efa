/// <summary>
/// Currencies by item ID.
/// </summary>
public enum ECurrency
{
	E_YuanBao = 2, // the YuanBao item (VirtualItemID.GAME_ITEM_ID_MONEY)
}
