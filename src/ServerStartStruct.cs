/// <summary>
/// Defines operator activities. OperatorActionStruct gives an activity's type, string start and end
/// times, VIP limit, icons and UI type. The server-start reward, seven-target and online reward
/// rows and GodLargessGlod refer back to it through ViForeignKey32 ActionID keys. The first three
/// of those also hold a RewardStruct key.
/// </summary>
public class OperatorActionStruct : ViSealedData
{
    public ViEnum32<OperatorActionType> ActionType;
    public int SubActionType;
    public int ShowPostionType;
    public string StartTime;
    public string EndTime;
    public int VipLimit;
    public string PictureIcon;
    public string WordIcon;
    public string UiType;
    public int TimeType;
}

public class ServerStartRewardStruct : ViSealedData
{
    /// <summary>
    /// Key into OperatorActionStruct that names the activity this reward row belongs to.
    /// </summary>
    public ViForeignKey32<OperatorActionStruct> ActionID;
    public int NeedLevel;
    public ViForeignKey32<RewardStruct> RewardItems;
    public string Description;
}

public class SevenTargetStruct : ViSealedData
{
    public ViForeignKey32<OperatorActionStruct> ActionID;
    public ViEnum32<SevenTargetType> TargetType;
    public int DayIndex;
    public int ComplateData;
    public ViForeignKey32<RewardStruct> RewardItems;
    public ViEnum32<TaskDirectType> DirectType;//前往
    public string SubIcon;
    public string TabType;
    /// <summary>
    /// The members have no explicit numbers, so they count up from 0 in declaration order.
    /// TARGET_SEVEN_ARCHIVE_TOTAL is 0 and TARGET_TEAM_LEVEL_TOTAL is 1, and inserting or
    /// reordering a member shifts every later value.
    /// </summary>
    public enum SevenTargetType
    {
        TARGET_SEVEN_ARCHIVE_TOTAL,
        TARGET_TEAM_LEVEL_TOTAL,
        TARGET_APPOINT_SPACE,
        TARGET_SPACE_STAR_TOTAL,
        TARGET_HERO_TOTAL_LEVEL_TOTAL,
        TARGET_HERO_TOTAL_RANK_TOTAL,
        TARGET_HERO_TOTAL_STAR_TOTAL,
        TARGET_EQUIP_TOTAL_STRENGTH_TOTAL,
        TARGET_EQUIP_TOTAL_WASH_TOTAL,
        TARGET_EQUIP_TOTAL_STAR_TOTAL,
        TARGET_WINE_STAR,
        TARGET_THIEVE_STAR,
        TARGET_MONEY_STAR,
        TARGET_POISON_STAR,
        TARGET_IRON_STAR,
        TARGET_ACTIVITY_TOTAL,
        TARGET_AREAN_FIGHT_TOTAL,
        TARGET_AREAN_CONTIUNE_WIN_COUNT,
        TARGET_FRIEND_DROP_TOTAL,
        TARGET_EQUIP_DROP_TOTAL,
        TARGET_HERO_DROP_TOTAL,
        TARGET_FRIEND_LEVEL_TOTAL,
        TARGET_ITIMINATE_LEVEL_TOTAL,
        TARGET_STORE_SPACE_TOTAL,
        TARGET_ALL_FIGHT_POWER,
        TARGET_EQUIP_HERO_ALL_LEVEL_REACH,
        TARGET_EQUIP_HERO_ALL_STAR_REACH,
        TARGET_AREAN_RANK_REACH,
        TARGET_WUDAO_FIGHT_REACH,
        TARGET_WUDAO_SCREEN_REACH,
        TARGET_CRAFT_STAGE_REACH,
        /// <summary>
        /// This line continues the count, so TARGET_MENTAL_ROB_TOTAL is 31 and
        /// TARGET_MENTAL_COMPOSE_TOTAL is 35.
        /// </summary>
        TARGET_MENTAL_ROB_TOTAL, TARGET_SWORD_ROB_APPOINT_TOTAL, TARGET_INTIMATE_COUNT_REACH, TARGET_MENTAL_LEVEL_REACH, TARGET_MENTAL_COMPOSE_TOTAL,

        /// <summary>
        /// TARGET_HERO_MAX_COUNT_REACH is 36, and TARGET_LOGIN_TOTAL, the last member, is 38.
        /// </summary>
        TARGET_HERO_MAX_COUNT_REACH, TARGET_RECHARGE_TOTAL,TARGET_LOGIN_TOTAL
    }
}

public class OnlineRewardStruct : ViSealedData
{
    public ViForeignKey32<OperatorActionStruct> ActionID;
    public int StageIndex;   //在线奖励第几阶段
    public int FreeNeedTime; //每隔X分钟领取一次在线奖励
    public ViForeignKey32<RewardStruct> RewardItems;
}

public class GodLargessGlod : ViSealedData
{
    public ViForeignKey32<OperatorActionStruct> ActionID; //运营活动ID
    public int CostGold; //每次消耗仙玉值
    public int VipLimit; //VIP限制

    /// <summary>
    /// MAX_COUNT is declared below this initializer, but static fields are initialized before any
    /// instance is built, so the array still gets 3 sections.
    /// </summary>
    public ViStaticArray<GodLargessGlodSection> RewardGoldList = new ViStaticArray<GodLargessGlodSection>(MAX_COUNT);
    public static readonly uint MAX_COUNT = 3;
    /// <summary>
    /// A struct, so a single section can never itself be null.
    /// </summary>
    public struct GodLargessGlodSection
    {
        public int GodLargessGlodMin;
        public int GodLargessGlodMax;
        public int AppareChance;        
    }
}
/// <summary>
/// Display-only row with a picture icon and two text strings. Unlike the rows above it, it has no
/// ActionID key.
/// </summary>
public class SevenDayShowStruct : ViSealedData
{
    public string PictureIcon;
    public string ArtWorld;
    public string DescripWorld;
}
