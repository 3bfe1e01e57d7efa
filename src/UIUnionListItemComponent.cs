using UnityEngine;

/// <summary>
/// One union of the union list.
/// </summary>
public class UIUnionListItemComponent : MonoBehaviour
{
}
