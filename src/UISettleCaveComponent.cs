using UnityEngine;

/// <summary>
/// Cave settlement window panel.
/// </summary>
public class UISettleCaveComponent : BaseWinPanel
{
}
