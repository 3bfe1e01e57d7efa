using UnityEngine;

/// <summary>
/// Honor window panel.
/// </summary>
public class UIHonorWndComponent : BaseWinPanel
{
}
