/*
 * Pairs a prefab name with a ResourceType; OccupationStruct.m_weapon points here.
 */
using UnityEngine;

public class ResourceStruct : ViSealedData
{
	public string prefabName;
	public  ViEnum32<ResourceType> Type;
}
