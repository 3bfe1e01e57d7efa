using UnityEngine;

/// <summary>
/// One message row of the chat list.
/// </summary>
public class UIChatItemTemplte : MonoBehaviour
{
}
