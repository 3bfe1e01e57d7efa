/*
 * Defines one friend skill level for a FriendshipStruct. It covers team level limit, GouYu cost,
 * color, break item id and count, skill rank, and up to five LevelUpNode steps of property, value
 * and GouYu.
 */
using UnityEngine;

public class FriendSkillLevelStruct : ViSealedData
{
	public class LevelUpNode
	{
		public ViEnum32<PropertyIndex> PropertyID;
		public int PropertyValue;
		public int NeedGouYu;
	}
	
	private static readonly uint SKILL_LEVEL_MAX = 5;

	public ViForeignKey32<FriendshipStruct> FriendshipID;

	public int FriendLevel;
	
	public int TeamLevelLimit;

	public int NeedGouYu;
	
	public string ColorStr;
	
	public int BreakItemID;
	
	public int BreakItemCount;
	
	public int SkillRank;

	public ViStaticArray<LevelUpNode> LevelUpNodeList = new ViStaticArray<LevelUpNode>(SKILL_LEVEL_MAX);
}
