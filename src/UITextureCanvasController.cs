using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Canvas of textures laid over a picture (the share picture scene): it keeps the textures added
/// to it, and disableTextureCanvasInteraction stops touches from reaching them (their colliders
/// are switched off) once the picture is final.
/// </summary>
public class UITextureCanvasController : MonoBehaviour
{
    protected List<UITexture> _textures = new List<UITexture>();

    public List<UITexture> Textures
    {
        get { return _textures; }
    }

    public virtual void addTextureCanvas(UITexture texture)
    {
        if (texture != null && !_textures.Contains(texture))
        {
            _textures.Add(texture);
        }
    }

    public virtual void clear()
    {
        _textures.Clear();
    }

    public virtual void disableTextureCanvasInteraction()
    {
        foreach (UITexture texture in _textures)
        {
            if (texture == null)
            {
                continue;
            }
            Collider collider = texture.GetComponent<Collider>();
            if (collider != null)
            {
                collider.enabled = false;
            }
        }
    }
}
