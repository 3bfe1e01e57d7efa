using UnityEngine;

/// <summary>
/// One equipment slot of the role board.
/// </summary>
public class UIEquipSlot : MonoBehaviour
{
}
