/*
 * Holds one fate entry's node data and per-item flags; the fate is active only when every flag is
 * true.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServantFateData
{
	public int FateType;
	public FateStruct.HeroFateNode HeroFateNode;
	public FateStruct.EquipFateNode EquipFateNode;
	public Dictionary<int,bool> ItemList;

	public ServantFateData()
	{
	}

	public bool IsActive
	{
		get
		{
			// An empty list counts as inactive, since the ContainsValue check alone would report
			// true.
			if(ItemList.Count == 0)
				return false;
			
			return !ItemList.ContainsValue(false);
		}
	}

}
