using UnityEngine;

/// <summary>
/// Put on a child of a list item: its presses and drags go to the item's
/// UIDragPanelOptimiseContent, and from there to the scrolling panel.
/// </summary>
public class UIRedirectDragToDragPanel : MonoBehaviour
{
    public UIDragPanelOptimiseContent dragContent;

    public void OnPress(bool pressed)
    {
        if (dragContent != null)
        {
            dragContent.OnPress(pressed);
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (dragContent != null)
        {
            dragContent.OnDrag(delta);
        }
    }
}
