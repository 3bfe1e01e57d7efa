using UnityEngine;

/// <summary>
/// Stage information window panel.
/// </summary>
public class UILevelInfoComponent : BaseWinPanel
{
}
