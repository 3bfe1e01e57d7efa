using UnityEngine;

/// <summary>
/// Union information panel.
/// </summary>
public class UIUnionInfoComponent : MonoBehaviour
{
}
