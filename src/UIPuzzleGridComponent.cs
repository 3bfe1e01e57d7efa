using UnityEngine;

/// <summary>
/// One cell of the puzzle board.
/// </summary>
public class UIPuzzleGridComponent : MonoBehaviour
{
}
