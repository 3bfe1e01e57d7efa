using UnityEngine;

/// <summary>
/// One card of the draw-card view.
/// </summary>
public class UIDrawCardItemNew : MonoBehaviour
{
}
