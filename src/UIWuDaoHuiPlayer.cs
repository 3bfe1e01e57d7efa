using UnityEngine;

/// <summary>
/// One player of the martial tournament panel.
/// </summary>
public class UIWuDaoHuiPlayer : MonoBehaviour
{
}
