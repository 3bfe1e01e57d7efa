using UnityEngine;

/// <summary>
/// Daily task panel of the tasks window.
/// </summary>
public class UIDayTaskComponent : MonoBehaviour
{
}
