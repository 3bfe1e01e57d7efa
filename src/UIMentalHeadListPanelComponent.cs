using UnityEngine;

/// <summary>
/// Servant head list of the mental window.
/// </summary>
public class UIMentalHeadListPanelComponent : MonoBehaviour
{
}
