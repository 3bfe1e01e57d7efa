using UnityEngine;

/// <summary>
/// Discount store activity window panel.
/// </summary>
public class UIDiscountStoreActivityWndComponent : BaseWinPanel
{
}
