using UnityEngine;

/// <summary>
/// Drag handling of the puzzle selection grid.
/// </summary>
public class UIPuzzleDragGrid : MonoBehaviour
{
}
