using UnityEngine;

/// <summary>
/// Friend/mate head item.
/// </summary>
public class UIFriendItemBase : MonoBehaviour
{
}
