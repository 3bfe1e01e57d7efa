using UnityEngine;

/// <summary>
/// Attribute list of the item info panel.
/// </summary>
public class UIItemAttrbuteList : MonoBehaviour
{
}
