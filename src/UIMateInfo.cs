using UnityEngine;

/// <summary>
/// Information block of the selected mate.
/// </summary>
public class UIMateInfo : MonoBehaviour
{
}
