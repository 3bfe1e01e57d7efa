/*
 * Defines a cave resource that links to a CaveLevelUpConfig, a related resource id, a type, an
 * icon and an NPC, and lists its output as CaveProductStruct item-count pairs.
 */
using UnityEngine;

public class CaveProductStruct
{
	public ViForeignKey32<ItemStruct> Item;
	public int Count;
}
public class CaveResourceStruct : ViSealedData
{
	/// <summary>
	/// With PRODUCT_MAX at 1, CaveProduct has a single slot.
	/// </summary>
	private static readonly uint PRODUCT_MAX = 1;

	public ViForeignKey32<CaveLevelUpConfig> LevelUpConfig;
	public int RelateCaveResourceId;
	public ViEnum32<CaveResouceType> Type;

	public ViStaticArray<CaveProductStruct> CaveProduct = new ViStaticArray<CaveProductStruct>(PRODUCT_MAX);
	public string m_ItemIcon;
	public ViForeignKey32<NPCStruct> RelateNpc;
}
