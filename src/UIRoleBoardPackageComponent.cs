using UnityEngine;

/// <summary>
/// Package panel of the role board; the board keeps a reference to it.
/// </summary>
public class UIRoleBoardPackageComponent : MonoBehaviour
{
}
