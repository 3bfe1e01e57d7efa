using UnityEngine;

/// <summary>
/// Talk bubble shown over a character.
/// </summary>
public class UITalkDialog : MonoBehaviour
{
}
