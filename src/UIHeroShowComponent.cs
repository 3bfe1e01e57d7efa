using UnityEngine;

/// <summary>
/// Shows a hero model in the UI.
/// </summary>
public class UIHeroShowComponent : MonoBehaviour
{
}
