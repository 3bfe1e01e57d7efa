using UnityEngine;

/// <summary>
/// Lets drags on an item pass on to the scroll view that holds it.
/// </summary>
public class UIDragPanelOptimiseContent : MonoBehaviour
{
}
