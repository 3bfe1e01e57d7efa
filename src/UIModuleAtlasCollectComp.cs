using UnityEngine;

/// <summary>
/// Collects the atlases a UI module uses.
/// </summary>
public class UIModuleAtlasCollectComp : MonoBehaviour
{
}
