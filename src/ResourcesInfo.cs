/*
 * Names the ResourcesInfo prefab and its asset bundle, both with the same string.
 */
using UnityEngine;

public class ResourcesInfo : iMemoryEventInterface
{
    public static readonly string ResourcesInfoPrefabName = "ResourcesInfo";

    public static readonly string ResourcesInfoAssetBundleName = "ResourcesInfo";
}
