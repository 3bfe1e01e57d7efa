using UnityEngine;

/// <summary>
/// Option menu shown for a chat or mail sender.
/// </summary>
public class UIChatRoleOptionsComponent : MonoBehaviour
{
}
