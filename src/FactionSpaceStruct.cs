/*
 * Describes a faction space: space and fight types, a condition string, a completion total, two
 * time limits and a RewardStruct key.
 */
using UnityEngine;

public class FactionSpaceStruct : ViSealedData
{
    public ViEnum32<FactionSpaceType> SpaceType;
	public ViEnum32<FactionFightSpaceType> SpaceFightType;
    public string ConditionStr;
    public int TotalComplete;
	public int FightTimeMax;
	public ViForeignKey32<RewardStruct> SpaceRewardID;
	public int PostionTimeMax;
}
