using UnityEngine;

/// <summary>
/// Draw-card store window panel.
/// </summary>
public class UIDrawCardStoreWndComponent : BaseWinPanel
{
}
