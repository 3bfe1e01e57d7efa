using UnityEngine;

/// <summary>
/// Button of the player info panel.
/// </summary>
public class UIPlayerInfoButton : MonoBehaviour
{
}
