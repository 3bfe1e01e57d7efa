using UnityEngine;

/// <summary>
/// MonoBehaviour with no members of its own.
/// </summary>
public class LevelMainLogicModuleHelper : MonoBehaviour
{
}
