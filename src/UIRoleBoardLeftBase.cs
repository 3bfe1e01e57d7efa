using UnityEngine;

/// <summary>
/// Base of the role board panels.
/// </summary>
public class UIRoleBoardLeftBase : BaseSubPanelComp
{
}
