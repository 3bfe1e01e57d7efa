using UnityEngine;

/// <summary>
/// Canvas that draws into a texture.
/// </summary>
public class UITextureCanvasController : MonoBehaviour
{
}
