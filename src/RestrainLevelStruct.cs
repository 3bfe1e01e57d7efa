/*
 * Lists up to three restrain nodes, each a PropertyIndex value and a GouYu cost with one
 * ConditonExNode from FriendshipStruct.cs. A record therefore holds at most three conditions.
 */
using UnityEngine;


public class RestrainLevelStruct : ViSealedData
{
	public class RestrainNode
	{
		public ViEnum32<PropertyIndex> PropertyID;
		public int PropertyValue;
		public int NeedGouYu;
		public ViStaticArray<ConditonExNode> RestrainConditonNodeList = new ViStaticArray<ConditonExNode>(RESTRAIN_CONDITION_MAX);
	}

	private static readonly uint RESTRAIN_CONDITION_MAX = 1;
	
	private static readonly uint RESTRAIN_PROPERTY_MAX = 3;

	public ViStaticArray<RestrainNode> FriendRestrainNodeList = new ViStaticArray<RestrainNode>(RESTRAIN_PROPERTY_MAX);
}
