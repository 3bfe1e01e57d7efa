/*
 * Defines stage and map configuration records with no methods. SpaceConfigStruct gives map bounds,
 * cell size and resource names. SpaceStruct ties a fight space to its config, NPC spawn data and
 * queue rules by foreign key, and embeds star conditions, fixed and chance-based drops, sweep
 * conditions and entry positions. NPCBornStruct nests up to five NPCBornGroup entries, each with a
 * trigger area, a battle area and up to ten NPCBornPos spawns, so spawn data forms a three-level
 * tree. StorySpaceStruct lays out chapter maps of space nodes with star reward tiers.
 */
using System;

public class SpaceConfigStruct : ViSealedData
{
    private static readonly uint MISC_VALUE_MAX = 10;
    public int MinX;
    public int MinY;

    public int WidthX;
    public int WidthY;
    public int CellWidth;

    public string NavMap;
    public string ResourceName;
}

/// <summary>
/// Groups three condition foreign keys as one unit. SpaceStruct uses it for each star and for its
/// fail condition.
/// </summary>
public class StarConditionNodeList
{
    public ViForeignKey32<ConditionStruct> ContitionNode1;
    public ViForeignKey32<ConditionStruct> ContitionNode2;
    public ViForeignKey32<ConditionStruct> ContitionNode3;    
}

public class SpaceStruct : ViSealedData
{
    public ViEnum32<SpaceType> FightSpaceType;   
    public ViForeignKey32<SpaceConfigStruct> SpaceConfig;
    public ViVector3Struct EnterPosition;
    /// <summary>
    /// This key is constructed explicitly here. SpaceConfig and the other keys with no initializer
    /// keep their field default.
    /// </summary>
    public ViForeignKey32<NPCBornStruct> NPCBornStruct = new ViForeignKey32<NPCBornStruct>();
    public int SweepCost;
    public int RewardJinbi;
    public int RewardServantExp;
    public int RewardZhenqi;

    public class SpaceStructView
    {
        public ViForeignKey32<MonsterBasic> SpaceIcon;
        public string Music;
        public int CaneraAngle;
        public string bg;
        public int Reserve3;
    }
    public SpaceStructView SpaceView = new SpaceStructView();

    /// <summary>
    /// This static is not readonly, so its value when each SpaceStruct is built decides the size of
    /// that instance's StarConditionList. A later change does not resize arrays that already exist.
    /// </summary>
    public static uint SPACE_MAX_STAR = 3;

    /// <summary>
    /// Holds one StarConditionNodeList per star, three by default. Each list has three condition
    /// keys, so a full star set references nine conditions.
    /// </summary>
    public ViStaticArray<StarConditionNodeList> StarConditionList = new ViStaticArray<StarConditionNodeList>(SPACE_MAX_STAR);
    public StarConditionNodeList FailConditionNode = new StarConditionNodeList();

    public ViVector3Struct EmenyEnterPos;
    public ViVector3Struct GhostServantEnterPos1;
    public ViVector3Struct GhostServantEnterPos2;
    public ViVector3Struct ServantEnterPos1;
    public ViVector3Struct ServantEnterPos2;
    public int NeedLevel;
    public ViForeignKey32<SpaceServantStruct> ServantQueueType = new ViForeignKey32<SpaceServantStruct>();
    public ViForeignKey32<SpaceStruct> NormalPrevSpace;
    public int ChallengeTimes;
    public ViForeignKey32<RewardStruct> FirstThreeStarReward;
    public int TiliCost;
    public int FightTimeLimit;

    /// <summary>
    /// Like SPACE_MAX_STAR, this limit and the two below are mutable statics, read when each
    /// instance is constructed.
    /// </summary>
    public static uint SPACE_DROP_ITEM_MAX = 10;

    public class SpaceDropNode
    {
        public int ItemID;
        public int ItemCount;
        public ViEnum32<GameItemType> ItemType;
    }

    public static uint SPACE_PROBILITY_DROP_MAX = 5;
    public class ProbilityDropNode
    {
        public int ItemID;
        public int ItemCount;
        public ViEnum32<GameItemType> ItemType;
        public int DropChance;
    }

    public ViStaticArray<SpaceDropNode> SpaceDropNodeList = new ViStaticArray<SpaceDropNode>(SPACE_DROP_ITEM_MAX);
    public ViStaticArray<ProbilityDropNode> ProbilityDropNodeList = new ViStaticArray<ProbilityDropNode>(SPACE_PROBILITY_DROP_MAX);

    public int IsBigSpace;
    public ViForeignKey32<SpaceStruct> SuperPrevSpace;
    public string BeforeFightBackground;

    public static uint SPACE_SWEEP_CONDITION_MAX = 3;
    /// <summary>
    /// One-time and ten-time sweeps each get their own condition array, sized from
    /// SPACE_SWEEP_CONDITION_MAX.
    /// </summary>
    public ViStaticArray<ConditonExNode> SweepOneTimeCondition = new ViStaticArray<ConditonExNode>(SPACE_SWEEP_CONDITION_MAX);
    public ViStaticArray<ConditonExNode> SweepTenTimeCondition = new ViStaticArray<ConditonExNode>(SPACE_SWEEP_CONDITION_MAX);

    public int IsFailBossDie;
    public string HeroTalkHead;
    public int RecommandFightPower;
}

public class NPCBornPos
{
    public ViForeignKey32<MonsterBasic> NPCStruct;
    public int Count;
    public ViVector3Struct Pos;
    public int Yaw;
    public int Range;
}

public class NPCBornGroup
{
    public static readonly uint MAX_NPC_TEAM_COUNT = 10;

    public int TriggerRadius;    
    public ViVector3Struct TriggerPos = new ViVector3Struct();
    public int BattleAreaCenterRadius;
    public ViVector3Struct BattleAreaCenterPos = new ViVector3Struct();
    /// <summary>
    /// Each group holds up to MAX_NPC_TEAM_COUNT (10) NPCBornPos entries. With five groups per
    /// NPCBornStruct, one record can hold 50 spawn entries.
    /// </summary>
    public ViStaticArray<NPCBornPos> NPCTeam = new ViStaticArray<NPCBornPos>(MAX_NPC_TEAM_COUNT);
}

public class NPCBornStruct : ViSealedData
{
    public static readonly uint MAX_NPC_GROUP_COUNT = 5;
    public ViStaticArray<NPCBornGroup> NPCGroup = new ViStaticArray<NPCBornGroup>(MAX_NPC_GROUP_COUNT);
}

public class SpacePositionStruct : ViSealedData
{
    private static readonly uint MISC_VALUE_MAX = 10;

    public ViForeignKey32<SpaceStruct> Space;
    public ViVector3Struct Position;
    public int Reserve_0_0;
    public int Reserve_0_1;
    public ViStaticArray<ViMiscInt32> MiscValue = new ViStaticArray<ViMiscInt32>(MISC_VALUE_MAX);
}

public class StorySpaceStruct : ViSealedData
{
    public int Reserve_0_0;
    public int Reserve_0_1;
    public int Reserve_0_2;
    public int Reserve_0_3;

    /// <summary>
    /// Declared as a struct, unlike most node types in this file, which are classes. It pairs a
    /// normal space key with an elite space key.
    /// </summary>
    public struct SpaceNode
    {
        public ViForeignKey32<SpaceStruct> m_kSpace;
        public string m_icon;
        public string m_desc;
        public ViVector3Struct m_pos;
        public ViForeignKey32<SpaceStruct> m_kEliteSpace;
        public int m_RoteAngle;        
    }

    /// <summary>
    /// MAX_COMMON_COUNT (15) sizes m_SpaceList below. Each SpaceNode carries its own elite space
    /// key.
    /// </summary>
    public static readonly uint MAX_COMMON_COUNT = 15;
    public static readonly uint MAX_ELITE_COUNT = 5;

    public string MapPath;

    public int MaxStar;
    public static readonly uint SPACE_MAX_STAR = 3;

    public struct RewardNode
    {       
        public int ReqStar;
        public ViForeignKey32<RewardStruct> RewardItem;
    }

    public ViStaticArray<SpaceNode> m_SpaceList = new ViStaticArray<SpaceNode>(MAX_COMMON_COUNT);

    /// <summary>
    /// Normal and elite rewards each have three tiers. Each tier pairs a required star count with a
    /// RewardStruct key.
    /// </summary>
    public ViStaticArray<RewardNode> NormalStarRewards = new ViStaticArray<RewardNode>(SPACE_MAX_STAR);

    public ViStaticArray<RewardNode> EliteStarRewards = new ViStaticArray<RewardNode>(SPACE_MAX_STAR);    
}

public class SpaceServantStruct : ViSealedData
{
    public int ServantNum;
    public int VisibleNum;
    public int LimitLevel;
    public int ServantSex;
}

public class ChaperBoxStruct : ViSealedData
{
    public int ReqLevel;
    public ViForeignKey32<SpaceStruct> ReqSpaceID;
    public int RewardID;
}

public class TriggerListStruct : ViSealedData
{	
    public int Type;
    public string kTriggerList;
}

public class TriggerObjectStruct : ViSealedData
{
    public int Type;
    public int MonsterID; 
    public string PrefabName;
    public int Delay;
    public ViVector3Struct Pos;
    public ViVector3Struct Rot;
    public ViVector3Struct Scale;
}
