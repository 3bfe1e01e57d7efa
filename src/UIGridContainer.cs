using UnityEngine;

/// <summary>
/// Grid that lays out its children in rows or columns.
/// </summary>
public class UIGridContainer : MonoBehaviour
{
}
