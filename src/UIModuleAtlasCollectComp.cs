using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on the root of a UI module (an activity page): MarkedAtlases lists the atlases only this
/// module uses. ReleaseMarkedAtlas lets them go when the module is released: the module's sprites
/// drop them and the list is emptied, so nothing here keeps them loaded.
/// </summary>
public class UIModuleAtlasCollectComp : MonoBehaviour
{
    public List<UIAtlas> MarkedAtlases = new List<UIAtlas>();

    public void ReleaseMarkedAtlas()
    {
        if (MarkedAtlases.Count == 0)
        {
            return;
        }
        foreach (UISprite sprite in GetComponentsInChildren<UISprite>(true))
        {
            if (sprite.atlas != null && MarkedAtlases.Contains(sprite.atlas))
            {
                sprite.atlas = null;
            }
        }
        MarkedAtlases.Clear();
    }
}
