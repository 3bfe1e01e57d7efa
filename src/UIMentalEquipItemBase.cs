using UnityEngine;

/// <summary>
/// Base of the mental equipment items.
/// </summary>
public class UIMentalEquipItemBase : MonoBehaviour
{
}
