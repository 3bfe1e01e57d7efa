using UnityEngine;

/// <summary>
/// Item detail panel of the role board.
/// </summary>
public class UIRoleBoardItemDetailComponent : MonoBehaviour
{
}
