using UnityEngine;

/// <summary>
/// Rival panel (new layout) of the martial tournament.
/// </summary>
public class UIWuDaoHuiPanelNew : MonoBehaviour
{
}
