/// <summary>
/// Defines activity and craft stage records with no methods. ActivitySpace names an activity type,
/// its open days, limits, a space and reward keys. It also embeds condition, hero description, star
/// and sweep condition arrays. ActivityRewardStruct maps minimum values to RewardStruct keys.
/// CraftSpace, CraftSpaceCondition and CraftSpaceBuffer describe craft stages, their staged
/// conditions and their buffs.
/// </summary>
public class ActivitySpace : ViSealedData
{
    /// <summary>
    /// Members take implicit values in declaration order, from 0 for ACTIVITY_TYPE_NONE up to 8 for
    /// ACTIVITY_TYPE_LIANJINTA. Inserting a member shifts every later value.
    /// </summary>
    public enum ActivitySpaceType
    {
        ACTIVITY_TYPE_NONE,                
        ACTIVITY_TYPE_MONEY,
        ACTIVITY_TYPE_FLOUR,
        ACTIVITY_TYPE_THIEVE,
        ACTIVITY_TYPE_TONGREN,
        ACTIVITY_TYPE_ENTER_POISON,
        ACTIVITY_TYPE_FIGHT_BOSS,
        ACTIVITY_TYPE_GOUYU,
        ACTIVITY_TYPE_LIANJINTA,
        
    }

    public ViEnum32<ActivitySpaceType> ActivityType;
    public string OpenDayList;
    public int MaxChallengeCount;
    public int TiliNeed;
    public int HeroLimit;
    public int NeedLevel;
    public string RecommendText;
    public string BossText;
    public ViForeignKey32<SpaceStruct> SpaceID;
    public ViForeignKey32<RewardStruct> ActivityReward;
    public string RecommandHeroList;

    public ViForeignKey32<RewardStruct> SweepReward;

    public static readonly uint MAX_CONDITION_COUNT = 8;
    public ViStaticArray<ConditionNode> ConditionNodeList = new ViStaticArray<ConditionNode>(MAX_CONDITION_COUNT);

    public static readonly uint MAX_RECOMMAND_COUNT = 5;

    public static readonly uint MAX_DESCRIPTION_COUNT = 2;
    public ViStaticArray<HeroDescripNode> HeroDescripNodeList = new ViStaticArray<HeroDescripNode>(MAX_DESCRIPTION_COUNT);

    public static readonly uint SPACE_MAX_STAR = 3;
    /// <summary>
    /// Star conditions and sweep conditions are both sized from SPACE_MAX_STAR, so each has three
    /// entries.
    /// </summary>
    public ViStaticArray<ConditonExNode> StarConditionList = new ViStaticArray<ConditonExNode>(SPACE_MAX_STAR);
    public ViStaticArray<ConditonExNode> SweepConditionList = new ViStaticArray<ConditonExNode>(SPACE_MAX_STAR);

    public class RecommendHeroNode
    {
        public ViForeignKey32<HeroStruct> HeroID;
    }

    public class ConditionNode
    {
        public int ActivityMinValue;
        public int ActivityMaxValue;
        public int ActivityValue1;
        public int ActivityValue2;
    }

    public class HeroDescripNode
    {
        public int OccuptionType;
        public int AttackType;
        public int HitType;        
    }    
}

public class ActivityRewardStruct : ViSealedData
{
    public static readonly uint MAX_REWARD_COUNT = 5;
    /// <summary>
    /// Holds five tiers, each a minimum value paired with a RewardStruct key.
    /// </summary>
    public ViStaticArray<RewardNode> RewardNodeList = new ViStaticArray<RewardNode>(MAX_REWARD_COUNT);

    public class RewardNode
    {
        public int RewardMinValue;
        public ViForeignKey32<RewardStruct> RewardID;
    }
}

public class ActivityGouYuStruct : ViSealedData
{
    public int ActicityID;
    public int EnemyIndex;
    public int CoefValue;
    public int NeedMin;
    public int NeedMax;
}

public class CraftSpace : ViSealedData
{
    public int CraftType;
    public int CraftValue;
    public int LimitTime;
    public string BossIcon;
    public ViForeignKey32<SpaceStruct> SpaceID;    
    public ViForeignKey32<RewardStruct> FirstReward;
    public int RecommandFightPower;
    public int RecommandLevel;
}

public class CraftSpaceCondition : ViSealedData
{
    public int AppareChance;
    private static readonly uint MAX_STAGE_COUNT = 3;    
    public class StageNode
    {
        public int ConditionID;
        public int RewardStar;
    }
    /// <summary>
    /// Holds three stages, sized from the private MAX_STAGE_COUNT.
    /// </summary>
    public ViStaticArray<StageNode> StageNodeList = new ViStaticArray<StageNode>(MAX_STAGE_COUNT);
}

public class CraftSpaceBuffer : ViSealedData
{
    /// <summary>
    /// Values start at 1: PHY is 1, PHY_DEFENSE is 2, MAGIC is 3, MAGIC_DEFENSE is 4 and ALL is 5,
    /// so 0 matches no member. This nested enum is not the BuffType that BuffStruct refers to.
    /// </summary>
    public enum BuffType
    {        
        BUFF_TYPE_PHY = 1,
        BUFF_TYPE_PHY_DEFENSE,
        BUFF_TYPE_MAGIC,
        BUFF_TYPE_MAGIC_DEFENSE,
        BUFF_TYPE_ALL,
    }    

    public ViEnum32<BuffType> BufferType;
    public int BuffValue;
    public int BuffChance;
    public int NeedStarValue;
    public string BufferIconName;
}
