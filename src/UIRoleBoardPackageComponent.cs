using UnityEngine;

/// <summary>
/// Package panel of the role board.
/// </summary>
public class UIRoleBoardPackageComponent : MonoBehaviour
{
}
