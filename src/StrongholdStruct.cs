/*
 * Holds one stronghold's configuration. It covers type and level, UI placement, rob and occupy
 * rewards, reputation, durability, cooldown and count limits.
 */
using UnityEngine;

public class StrongholdStruct : ViSealedData
{
    public ViEnum32<StrongholdType> StrongholdRewardType;
    public int StrongholdLevel;
    public int LevelLimit;
    /// <summary>
    /// The reward and NPC ids here are plain ints, unlike the foreign key SpaceID below.
    /// </summary>
    public int RewardItemID;     
    public int TotalCanHoldTime;
    public int NeedJingli;
    public int RestBeginTime;
    public int RestEndTime;
    public int WinRobRate;
    public int NpcID;
    /// <summary>
    /// UIPos and UIIconPos are two separate X/Y pairs, each kept as ints.
    /// </summary>
    public int UIPos_X;
    public int UIPos_Y;
    public string JuDianIcon;
    public string AssestsIcon;
    public string DefenseRobotName;
    public int UIIconPos_X;
    public int UIIconPos_Y;
    /// <summary>
    /// Foreign key into the SpaceStruct records.
    /// </summary>
    public ViForeignKey32<SpaceStruct> SpaceID;
    public int RobPartJingli;
    public int RobPartRate;
    public int RobRewardID;
    public int OccupyRewardID;
    public int RobExtraRewardRate;
    public int OccpuyExtraRewardRate;
    public int RobWinReputation;
    public int RobFailReputation;
    public int OccupyWinReputation;
    public int OccupyFailReputation;
    public int DurableMax;
    public int RobCoolingDownTime;
    public int OccupyStrongholdMax;
    public int RobStrongholdMax;
    public int RobInitDurableMax;
}
