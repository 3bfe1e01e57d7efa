using UnityEngine;

/// <summary>
/// Chat preview of the main window.
/// </summary>
public class UIMainChatComponent : MonoBehaviour
{
}
