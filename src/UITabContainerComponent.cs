using UnityEngine;

/// <summary>
/// Row of tabs built from data; reports the chosen tab.
/// </summary>
public class UITabContainerComponent : MonoBehaviour
{
}
