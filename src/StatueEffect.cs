/*
 * StatueEffect swaps every child SkinnedMeshRenderer's shared materials for statue replacements
 * looked up by original material name, and restores them later. ToggleStatue(true) lazily builds
 * the name lookup from listMaterialPair, records each renderer's original array and assigns the
 * replacements. ToggleStatue(false) puts the recorded arrays back. OnDisable always switches back.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatueEffect : MonoBehaviour
{
    [Header("雕像材质列表")]
    public List<MaterialPair> listMaterialPair;
    /// <summary>
    /// Keyed by material name, so any material with a matching name is replaced. If names repeat in
    /// the list, the last pair wins.
    /// </summary>
    Dictionary<string, Material> dictOriginToStatue;
    /// <summary>
    /// Per-renderer original arrays, rebuilt each time statue mode is entered.
    /// </summary>
    Dictionary<SkinnedMeshRenderer, Material[]> dictStatueToOrigin;

    [Header("名字离地高度")]
    public float nameHeight = 4.5f;

    [Range(1, 10)]
    [Header("侠客的尺寸倍数")]
    public float StatueSize = 3f;

    public bool IsStatue { get; private set; }

    // 检查原始材质，避免为空
    void CheckOriginDict()
    {
        // Built only once, so later edits to listMaterialPair are not picked up. Every
        // OriginMaterial must be non-null, because its name is read.
        if (null != dictOriginToStatue) return;
        dictOriginToStatue = new Dictionary<string, Material>();
        foreach (var pair in listMaterialPair)
        {
            dictOriginToStatue[pair.OriginMaterial.name] = pair.StatueMaterial;
        }
    }

    void OnDisable()
    {
        ToggleStatue(false);
    }

    public void ToggleStatue(bool useStatue)
    {
        // Repeated calls do nothing. IsStatue starts false, so an early ToggleStatue(false)
        // returns here.
        if (IsStatue == useStatue) return;
        IsStatue = useStatue;
        CheckOriginDict();

        if (IsStatue)
        {
            dictStatueToOrigin = new Dictionary<SkinnedMeshRenderer, Material[]>();
            // Passing true includes inactive children.
            foreach (var iter in GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                var len = iter.sharedMaterials.Length;
                var arrayOrigin = new Material[len];
                var arrayStatue = new Material[len];
                for (int i = 0; i < len; i++)
                {
                    arrayOrigin[i] = iter.sharedMaterials[i];
                    // An empty material slot stays null in both arrays.
                    if (null == iter.sharedMaterials[i]) continue;

                    Material statueMat = null;
                    // The `&& statueMat` test uses Unity's object truthiness, so a null or
                    // destroyed replacement falls back to the original.
                    if (dictOriginToStatue.TryGetValue(iter.sharedMaterials[i].name, out statueMat) && statueMat)
                        // 使用雕像材质
                        arrayStatue[i] = statueMat;
                    else
                        // 使用原始材质
                        arrayStatue[i] = arrayOrigin[i];
                }
                // Replaces the renderer's whole material array without creating per-renderer
                // material instances.
                iter.sharedMaterials = arrayStatue;
                dictStatueToOrigin[iter] = arrayOrigin;
            }
        }
        else
        {
            // If statue mode was never entered, there is nothing to restore.
            if (null == dictStatueToOrigin) return;
            foreach (var iter in GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                Material[] arrayOrigin = null;
                // Renderers that appeared after the switch have no record and keep their current
                // materials.
                if (!dictStatueToOrigin.TryGetValue(iter, out arrayOrigin)) continue;
                iter.sharedMaterials = arrayOrigin;
            }
        }
    }

    [System.Serializable]
    public struct MaterialPair
    {
        [Header("原始材质")]
        public Material OriginMaterial;
        [Header("雕像材质")]
        public Material StatueMaterial;
    }
}
