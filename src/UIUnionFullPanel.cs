using UnityEngine;

/// <summary>
/// Panel shown when the union is full.
/// </summary>
public class UIUnionFullPanel : MonoBehaviour
{
}
