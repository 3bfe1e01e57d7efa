using UnityEngine;

/// <summary>
/// Detail panel of a mental (mind power) book.
/// </summary>
public class UIMentalDetailPanel : MonoBehaviour
{
}
