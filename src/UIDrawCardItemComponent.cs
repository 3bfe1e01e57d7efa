using UnityEngine;

/// <summary>
/// One card of the draw-card reward list.
/// </summary>
public class UIDrawCardItemComponent : MonoBehaviour
{
}
