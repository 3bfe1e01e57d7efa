/*
 * Swaps a weapon's renderers between one special material and the materials they had when
 * captured. Init must run first: it fills two arrays that share indices, the renderers (inactive
 * children included) and each one's shared material. Until then both arrays are empty, so binding
 * and unbinding do nothing.
 */
using UnityEngine;

/// <summary>
/// 本地玩家武器的特殊材质：装备时换上本地玩家专用材质，卸下时换回原材质
/// </summary>
public class LocalPlayerWeaponMaterialAgent : MonoBehaviour
{
    /// <summary>
    /// 本地玩家专用材质（为空时不替换）
    /// </summary>
    public Material SpecialMaterial;

    private Renderer[] mRenderers = new Renderer[0];
    private Material[] mOriginalMaterials = new Material[0];

    /// <summary>
    /// Remembers the weapon's own materials.
    /// </summary>
    public void Init()
    {
        // Running this again while bound would record the special material as the original.
        mRenderers = GetComponentsInChildren<Renderer>(true);
        mOriginalMaterials = new Material[mRenderers.Length];
        for (int i = 0; i < mRenderers.Length; ++i)
        {
            mOriginalMaterials[i] = mRenderers[i].sharedMaterial;
        }
    }

    public void BindSpecialMaterial()
    {
        // A null special material leaves every renderer as it is.
        if (SpecialMaterial == null)
        {
            return;
        }
        for (int i = 0; i < mRenderers.Length; ++i)
        {
            if (mRenderers[i] != null)
            {
                mRenderers[i].sharedMaterial = SpecialMaterial;
            }
        }
    }

    public void UnbindSpecialMaterial()
    {
        for (int i = 0; i < mRenderers.Length; ++i)
        {
            if (mRenderers[i] != null)
            {
                mRenderers[i].sharedMaterial = mOriginalMaterials[i];
            }
        }
    }
}
