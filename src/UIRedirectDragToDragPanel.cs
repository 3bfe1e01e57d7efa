using UnityEngine;

/// <summary>
/// Passes drags on an object on to the scroll view that holds it.
/// </summary>
public class UIRedirectDragToDragPanel : MonoBehaviour
{
}
