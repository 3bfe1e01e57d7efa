using UnityEngine;

/// <summary>
/// Equipment strengthening panel of the role board.
/// </summary>
public class UIRoleEquipComponent : MonoBehaviour
{
}
