using UnityEngine;

/// <summary>
/// Rival panel of the martial tournament.
/// </summary>
public class UIWuDaoHuiPanel : MonoBehaviour
{
}
