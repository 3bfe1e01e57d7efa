/*
 * Describes a cave: space config, exit position, servant count, level-up config, one
 * CaveOpenResource slot (RESOURCE_MAX is 1), related cave id, opening floor and capacity.
 */
using UnityEngine;

public class CaveStruct : ViSealedData
{
	private static readonly uint RESOURCE_MAX = 1;

	public ViForeignKey32<SpaceConfigStruct> SpaceConfig;
	public ViVector3Struct OutPosition;
	public int ServantNum;
	public ViForeignKey32<CaveLevelUpConfig> LevelUpConfig;
	public ViStaticArray<int> CaveOpenResource = new ViStaticArray<int>(RESOURCE_MAX);
	public int RelateCaveId;
	public int OpenFloor;
	public int Capacity;
}
