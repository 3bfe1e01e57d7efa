using UnityEngine;

/// <summary>
/// Item icon template: icon, frame and count of one item.
/// </summary>
public class UIItemTemplete : MonoBehaviour
{
}
