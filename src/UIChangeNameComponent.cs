using UnityEngine;

/// <summary>
/// Pop-up for changing the player's name.
/// </summary>
public class UIChangeNameComponent : MonoBehaviour
{
}
