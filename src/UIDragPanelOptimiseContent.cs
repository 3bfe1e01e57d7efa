using UnityEngine;

/// <summary>
/// Put on an item inside a UIDragPanelOptimise: presses and drags that NGUI sends to the item are
/// passed on to the panel, so the list still scrolls when the drag starts on the item.
/// </summary>
public class UIDragPanelOptimiseContent : MonoBehaviour
{
    public UIDragPanelOptimise uiDragPanelOptimise;

    public void OnPress(bool pressed)
    {
        if (enabled && uiDragPanelOptimise != null)
        {
            uiDragPanelOptimise.OnPress(pressed);
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (enabled && uiDragPanelOptimise != null)
        {
            uiDragPanelOptimise.OnDrag(delta);
        }
    }
}
