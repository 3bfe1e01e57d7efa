using UnityEngine;

/// <summary>
/// Texture canvas that can be dragged by touch.
/// </summary>
public class UITextureCanvasControllerWithTouch : UITextureCanvasController
{
}
