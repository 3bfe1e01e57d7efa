using UnityEngine;

/// <summary>
/// Package (bag) window panel.
/// </summary>
public class UIPackageComponent : BaseWinPanel
{
}
