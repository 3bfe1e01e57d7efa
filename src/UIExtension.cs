using UnityEngine;

/// <summary>
/// Input helpers for the UI.
/// </summary>
public static class UIExtension
{
    /// <summary>
    /// True when the current touch (or, with no touch, the mouse) is over a UI object.
    /// </summary>
    public static bool IsTouchingUI()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 pos = Input.GetTouch(i).position;
                if (UICamera.Raycast(new Vector3(pos.x, pos.y, 0f)))
                {
                    return true;
                }
            }
            return false;
        }
        return UICamera.Raycast(Input.mousePosition);
    }
}
