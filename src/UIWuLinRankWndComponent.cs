using UnityEngine;

/// <summary>
/// Wulin rank window panel.
/// </summary>
public class UIWuLinRankWndComponent : BaseWinPanel
{
}
