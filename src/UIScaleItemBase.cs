using UnityEngine;

/// <summary>
/// Scales its object from one size to another over time.
/// </summary>
public class UIScaleItemBase : MonoBehaviour
{
}
