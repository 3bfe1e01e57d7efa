using UnityEngine;

/// <summary>
/// One tab of a UITabContainerComponent.
/// </summary>
public class UITabItemComponent : MonoBehaviour
{
}
