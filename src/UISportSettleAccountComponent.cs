using UnityEngine;

/// <summary>
/// Arena settlement window panel.
/// </summary>
public class UISportSettleAccountComponent : BaseWinPanel
{
}
