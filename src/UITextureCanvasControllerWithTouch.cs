/*
 * Adding a texture hooks its drag event to _OnTextureDrag, which moves the texture by the drag
 * delta scaled to the UI root; clear and disableTextureCanvasInteraction unhook every texture in
 * _textures.
 */
using UnityEngine;

/// <summary>
/// Texture canvas whose textures can be dragged by touch until interaction is disabled.
/// </summary>
public class UITextureCanvasControllerWithTouch : UITextureCanvasController
{
    public override void addTextureCanvas(UITexture texture)
    {
        base.addTextureCanvas(texture);
        if (texture != null)
        {
            UIEventListener.Get(texture.gameObject).onDrag = _OnTextureDrag;
        }
    }

    public override void clear()
    {
        // Handlers are unhooked before base.clear runs, over _textures as it stood before the
        // call.
        foreach (UITexture texture in _textures)
        {
            if (texture != null)
            {
                UIEventListener.Get(texture.gameObject).onDrag = null;
            }
        }
        base.clear();
    }

    public override void disableTextureCanvasInteraction()
    {
        base.disableTextureCanvasInteraction();
        foreach (UITexture texture in _textures)
        {
            if (texture != null)
            {
                UIEventListener.Get(texture.gameObject).onDrag = null;
            }
        }
    }

    private void _OnTextureDrag(GameObject go, Vector2 delta)
    {
        UIRoot root = UIFrameCheck.GetUIRoot();
        // Without a UI root the delta is used unscaled; with an adjustment of 2, a drag of (10, 4)
        // moves the texture by (20, 8, 0).
        float adjustment = root != null ? root.pixelSizeAdjustment : 1f;
        go.transform.localPosition += new Vector3(delta.x, delta.y, 0f) * adjustment;
    }
}
