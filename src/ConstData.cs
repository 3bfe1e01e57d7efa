/*
 * Collects the game's shared constants: enums for ranks, combat, items, level limits and
 * conditions, NPC AI, login results and operator activities, plus callback delegate types, two
 * one-method interfaces and field-only structs for loot and NPC settings. Nothing here holds state
 * or runs logic. An enum member is only its integer value, so that number, not its name or
 * position, is what a cast or stored value matches. A member with no initializer gets the previous
 * value plus one, so inserting, removing or reordering such members shifts every later value.
 * Members named TOTAL, MAX, _MAX, Max or TOTALCOUNT sit one past the member before them, and the
 * two NPC AI mask enums give each matching type or event value its own bit.
 */
using UnityEngine;
/// <summary>
/// 游戏分区的排行榜类型
/// </summary>
public enum GameRankType
{
    /// <summary>
    /// Values run 0 to 3. ARENA is pinned at 0 and each later member adds one.
    /// </summary>
    GAME_RANK_TYPE_ARENA = 0, //真我山莊
    GAME_RANK_TYPE_CRAFT,     //工匠坊
    GAME_RANK_TYPE_STAR,      //星图排行
    GAME_RANK_TYPE_TOP_ARENA, //圣灵竞技场
}
#region common/GameUnit.h
public enum GameUnitEvent
{
    REVIVE = 2, //复活
    DIE = 3, //死亡
    HITED = 4, //受击
    ENTER_AUTOATTACK = 5, //进入战斗状态
    EXIT_AUTOATTACK = 6, //退出战斗状态
    /// <summary>
    /// Members start at 2, so 0 and 1 name no event. TOTAL is 7, one past EXIT_AUTOATTACK, so it
    /// can size a table indexed 0 through 6.
    /// </summary>
    TOTAL = 7,
};

#endregion
#region GenerallData/Common/HeroDefine.h
/// <summary>
/// UNKNOW is 0, which is also what an unset Gender field holds. MALE is 1 and FEMALE is 2.
/// </summary>
public enum Gender
{
    UNKNOW = 0,
    MALE,
    FEMALE
};
#endregion

#region GenerallData/Common/GuideData.h GuideData.cpp  

public enum GuideTemplateType
{
    CommonTalk = 0, //剧情对白
    HookButton = 1, //高亮按钮
    Swipe = 2, //单行字幕滚动
    Letter = 3, //字幕
}

#endregion
#region Common/HPBarManager.h
public enum HPStyleEnum
{
    Plain = 0, //呼吸血条
    Elite = 1, //闪动血条
    Boss = 2, //Boss血条
    Controlled = 3,
    UnControlled = 4,
}

#endregion
#region Common/CombatDefine.h
public enum HeavyHitEffectLevel
{
    HEAVY_HIT_EFFECT_0,
    HEAVY_HIT_EFFECT_1,
    HEAVY_HIT_EFFECT_2,
    HEAVY_HIT_EFFECT_3,
    HEAVY_HIT_EFFECT_4,
    HEAVY_HIT_EFFECT_5,
    /// <summary>
    /// HEAVY_HIT_EFFECT_MAX is 6, the count of levels 0 through 5.
    /// </summary>
    HEAVY_HIT_EFFECT_MAX,
}

/// <summary>
/// PHYSIC is 0, so an unset field of this type reads as physical.
/// </summary>
public enum HeroAttackType
{
    //物理伤害
    ATTACK_TYPE_PHYSIC = 0,

    //法术伤害
    ATTACK_TYPE_MAGIC = 1,
}

public enum HeroDefinitionType
{
    DEFINITION_TYPE_DEFENSE = 0,
    DEFINITION_TYPE_ATTACK = 1,
    DEFINITION_TYPE_ASSIST = 2,
};

/// <summary>
/// Elements start at 1 (EARTH 1, WATER 2, FIRE 3, WIND 4), so the default value 0 of an unset field
/// matches no element.
/// </summary>
public enum HeroElementType
{
    ELEMENT_TYPE_EARTH = 1,
    ELEMENT_TYPE_WATER,
    ELEMENT_TYPE_FIRE,
    ELEMENT_TYPE_WIND
};
#endregion
#region GenerallData/Space/LevelData.cs
public enum HeroPosEnum
{
    /// <summary>
    /// Inf at -1 lies outside the slot range. POS1 to POS4 are 0 to 3, and POS_MAX is 4, the number
    /// of slots.
    /// </summary>
    Inf = -1,
    POS1 = 0,
    POS2,
    POS3,
    POS4,
    POS_MAX,
};
#endregion
#region GenerallData/Common/HitRetDef.cs
public enum HitEffect
{
    HIT_EFFECT_NULL = -1, //正常逻辑结算。
    HIT_EFFECT_KNOCK0 = 0, //全身击飞。
    HIT_EFFECT_KNOCK1 = 1, //全身击飞。
    HIT_EFFECT_KNOCK2 = 2, //全身击飞。
    /// <summary>
    /// Values jump from 2 to 100, so the knock entries at 0 to 2 and these two at 100 and 101 form
    /// separate ranges, with NULL at -1 below both.
    /// </summary>
    HIT_EFFECT_INTERRUT = 100, //打断技能引导。
    HIT_EFFECT_BE_HIT = 101, //受击效果。
};

/// <summary>
/// Values run without gaps from 15 for DMG to 29 for SUP. Nothing below 15 is named.
/// </summary>
public enum HitEffectTemplate
{
    DMG = 15, // 伤害
    SUMMON_NPC = 16, // 宠物召唤
    ADD_ITEM = 17, // 添加物品
    ADD_SPELL = 18, // 添加咒语
    ADD_QUEST = 19, // 添加任务
    ADD_CELL_OBJECT = 20, // 添加场景物品
    TAXI = 21, // 出租车
    MOD_VALUE_NOTIFY = 22, // 属性变化通知
    MOD_THREAT = 23, // 手动调整仇恨
    GO_HOME = 24, // 回家
    TAME_CREATURE = 25, // 驯服实体
    CREATE_PET = 26, // 产生宠物
    REVIVE_PLAYER = 27, // 复活玩家
    REVIVE_NPC = 28, // 复活NPC
    SUP = 29
};

/// <summary>
/// HIT_RET_NULL at 0 is what an unset field of this type holds.
/// </summary>
public enum HitRet
{
    HIT_RET_NULL = 0,
    HIT_RET_IMMUNE = 1,
    HIT_RET_MISS = 2,
    HIT_RET_CRITICAL = 3
};
#endregion
#region protocol/HongbaoProtocol.h
public enum HongbaoType
{
    HONGBAO_TYPE_HERO_RANKUP = 0,
    HONGBAO_TYPE_HERO_LEVELUP = 1,
    HONGBAO_TYPE_MATE_LEVELUP = 2,
    HONGBAO_TYPE_HERO_COUNT = 3,
    HONGBAO_TYPE_RECHARGE = 4,
}
#endregion
#region protocol/MallProtocol.h  MallData.h MallData.cpp
public enum HotShopType
{
    //道友招募
    HOT_SHOP_TYPE_HREO = 0,

    //聚灵海市
    HOT_SHOP_TYPE_MENTAL = 1,

    //仙市
    HOT_SHOP_TYPE_EQUIP = 2,
}
#endregion

#region GenerallData/Common/Item.cs
/// <summary>
/// onDataUpdate has no arguments or result, so an implementer must read any changed data from its
/// own state when it is called.
/// </summary>
public interface IActivity
{
    void onDataUpdate();
}

/// <summary>
/// needTip returns only a yes or no. Any reason behind it stays inside the implementer.
/// </summary>
public interface ITipCheck
{
    bool needTip();
}

/// <summary>
/// Starts at 1, so ZHEKOU is 1, REMAI 2 and PUTONG 3. The value 0 names nothing.
/// </summary>
public enum ItemBuyType
{
    ITEM_BUY_ZHEKOU = 1, /* 折扣 */
    ITEM_BUY_REMAI, /* 热买 */
    ITEM_BUY_PUTONG, /* 普通 */
}

public enum ItemType
{
    ITEM_TYPE_COMMON = 0, /* 普通商品 */
    ITEM_TYPE_RESOURCE, /* 货币资源 */
    ITEM_TYPE_HERO_EXP, /* 武将经验 */
    ITEM_TYPE_HERO_CHIP, /* 武将碎片 */
    ITEM_TYPE_HERO_IDENTIFY, /* 武将鉴定符 */
    ITEM_TYPE_HERO_GIFT, /* 武将礼包 */
    ITEM_TYPE_EQUIP_CHIP, /* 装备碎片 */
    ITEM_TYPE_EQUIP_STAR, /* 装备星级鉴定符 */
    ITEM_TYPE_EQUIP_UPGRADE, /* 装备升级符 */
    ITEM_TYPE_MENTAL_UPGRADE, /* 聚灵宝鉴 */
    ITEM_TYPE_BATTLE_SWEEP, /* 扫荡令 */
    ITEM_TYPE_FIXED_GIFT, /* 固定礼包 */
    ITEM_TYPE_SELECT_GIFT, /* 选择礼包 */
    ITEM_TYPE_RANDOM_GIFT, /* 随机礼包 */
    ITEM_TYPE_HERO_RANK, /* 武将升阶材料 */
    ITEM_TYPE_MAGIC_CHIP, /* 法术碎片 */
    ITEM_TYPE_TITLE, /* 称号 */
    ITEM_TYPE_MENTAL_EXP, /*聚灵宝鉴经验*/
    ITEM_TYPE_MENTAL_LEVEL, /*聚灵宝鉴等级*/
    /// <summary>
    /// TOTAL is 19, one past MENTAL_LEVEL at 18, so it counts only the members declared above it.
    /// </summary>
    TOTAL,
    /// <summary>
    /// These three follow TOTAL and take 20, 21 and 22, so a loop or array bounded by TOTAL leaves
    /// them out.
    /// </summary>
    ITEM_TYPE_SKILLBOOK,
    ITEM_TYPE_MATERIAL,
    ITEM_TYPE_RIDESTONE
}
#endregion
#region Client/Level/AutoMonsterMgr.h
/// <summary>
/// Unnumbered members run 0 to 14 in declaration order. Three graded entries for each of four
/// groups fill 0 to 11, and the three mixed drops take 12 to 14.
/// </summary>
public enum KindOfDrop
{
    LittleGouYu,
    LagerGouyu,
    LagestGouyu,
    LittleZhenqi,
    LagerZhenqi,
    LagestZhenqi,
    LittleBaoxiang,
    LagerBaoxiang,
    LagestBaoxiang,
    littlejinbi,
    LagerJinbi,
    LagestJinbi,
    JinbiZhenqi,
    LagerJinbiZhenqi,
    LagerJinbiZhenqiDaojuxiang,
};
#endregion
#region ClientSceneManager.h/LDRVariant.h
/// <summary>
/// LRBESDTD_UNKWON is 0, so it is also the value of an unset field.
/// </summary>
public enum LRBESDTD
{
    // any other events
    LRBESDTD_UNKWON = 0,
    // Group Position
    LRBESDTD_POSITION = 1,
    // Skill cast
    LRBESDTD_SKILL = 2
};
#endregion
#region common/ConstDataDefine.h
/// <summary>
/// Any method with three int parameters and no result fits this delegate. Callers pass the
/// condition type first.
/// </summary>
public delegate void LessCallBack(int ConditionType, int intimateId, int parem1);

/// <summary>
/// Values are given in hex and declared out of order: SPRCIAARRIVE is 7, TIMEOUT 8, HEROALLDEATH 9
/// and SPECIALIDDEAD 10 (0x000a). Matching must therefore go by value. UNKOWN at -1 falls outside
/// that range.
/// </summary>
public enum LevelFailureConditionType
{
    // 失败条件

    // 英雄全灭
    LC_HEROALLDEATH = 0X0009,

    // 时间到(军师级别用)
    LC_TIMEOUT = 0X0008,

    // 目标死亡
    LC_SPECIALIDDEAD = 0x000a,

    // 角色到达指定点
    LC_SPRCIAARRIVE = 0X0007,

    LC_UNKOWN = -1
};
#endregion

#region Common/LevelLimit.h
/// <summary>
/// Members get consecutive values starting from NULL at 0. For example, FRIEND is 5 and SPACE_SWEEP
/// is 20.
/// </summary>
public enum LevelLimitType
{
    LIMIT_TYPE_NULL = 0, //空
    LIMIT_TYPE_ARENA, //真我山庄
    LIMIT_TYPE_CECRECT_SHOP, //仙市
    LIMIT_TYPE_CRAFT_BATTLE, //工匠坊
    LIMIT_TYPE_HOLD_OFF, //守城模式
    LIMIT_TYPE_FRIEND, //道友
    LIMIT_TYPE_TALK, //对话

    LIMIT_TYPE_EQUIP, //装备
    LIMIT_TYPE_EQUIP_STRENGTH, //装备强化
    LIMIT_TYPE_EQUIP_STAR, //装备星级
    LIMIT_TYPE_EQUIP_WASH, //装备洗练
    LIMIT_TYPE_FATE, //命数堂
    LIMIT_TYPE_FACTION, //师门
    LIMIT_TYPE_TASK, //任务
    LIMIT_TYPE_ROB, //夺舍

    LIMIT_TYPE_WINE_SHOP, //醉仙抬
    LIMIT_TYPE_MENTAL_BOOK, //聚灵宝鉴
    LIMIT_TYPE_RALATIONSHIP, //武将阵位关系
    LIMIT_TYPE_HERO_STAR, //武将星级
    LIMIT_TYPE_HERO_RANK, //武将阶级
    LIMIT_TYPE_SPACE_SWEEP, //扫荡功能

    //活动
    LIMIT_TYPE_ACTIVITY_MONEY, //财神活动
    /// <summary>
    /// FLOUR is pinned at 22, one past ACTIVITY_MONEY's implicit 21, which fixes this block at 22
    /// to 27. Inserting a member anywhere above would also give ACTIVITY_MONEY 22, and C# accepts
    /// the duplicate value without error.
    /// </summary>
    LIMIT_TYPE_ACTIVITY_FLOUR = 22, //粮草活动
    LIMIT_TYPE_ACTIVITY_THIEVE = 23, //盗取封印
    LIMIT_TYPE_ACTIVITY_PRECIOUS = 24, //珍兽入侵
    LIMIT_TYPE_ACTIVITY_FIGHT_MONTAIN = 25, //三界战场入口
    LIMIT_TYPE_ACTIVITY_ENTER_POISON = 26, //毒潭入口
    LIMIT_TYPE_ACTIVITY_FIGHT_BOSS = 27, //封印入口

    /// <summary>
    /// Counting resumes after FIGHT_BOSS, so FIGHT_AGAIN is 28 and the list runs on to CENTER_ARENA
    /// at 65.
    /// </summary>
    LIMIT_TYPE_FIGHT_AGAIN, //再战

    //日常任务
    LIMIT_TYPE_DAILYTASK,

    //英雄天界
    LIMIT_TYPE_HERO_WORLD,

    LIMIT_TYPE_CHAPTER_ELITE,
    LIMIT_TYPE_EQUIP_MELT,

    LIMIT_TYPE_WUDAO_FIGHT,

    LIMIT_TYPE_QIYU_TASK,
    LIMIT_TYPE_QIYU_GUIDE,

    LIMIT_TYPE_RANK,
    LIMIT_TYPE_FORMATION_YUANFEN,
    LIMIT_TYPE_ROUND_FIGHT,
    LIMIT_TYPE_HERO_SHOP,

    //活动
    LIMIT_TYPE_ACTIVITY_GOUYU,

    LIMIT_TYPE_ADSHOWUP_MINLEVEL,
    LIMIT_TYPE_STRONH_HOLD,

    LIMIT_TYPE_DROP_FRIEND, //道友掉落
    LIMIT_TYPE_DROP_HERO, //武将掉落
    LIMIT_TYPE_DROP_EQUIP, //装备掉落
    LIMIT_TYPE_DROP_MENTAL, //聚灵器掉落


    LIMIT_TYPE_HERO_SKILL_UP,
    LIMIT_TYPE_WORLD_BOSS,

    LIMIT_TYPE_HERO_DEVELOP,

    LIMIT_TYPE_EQUIP_UPGRADE, //装备进阶
    LIMIT_TYPE_BOSS_SHOP, //BOSS商店

    LIMIT_TYPE_MENTAL_MASTER, //聚灵宝鉴强化和升星大师功能

    LIMIT_TYPE_FACTION_SHOP,
    LIMIT_TYPE_ROUND_FIGHT_SHOP,

    LIMIT_TYPE_MAGIC,

    /// <summary>
    /// Following MAGIC at 55, the rank entries take 56 (RANK_LEVEL) through 61 (RANK_WUDAO_FIGHT).
    /// </summary>
    LIMIT_TYPE_RANK_LEVEL,
    LIMIT_TYPE_RANK_TOTAL_FIGHT,
    LIMIT_TYPE_RANK_HERO_FIGHT,
    LIMIT_TYPE_RANK_ARNA,
    LIMIT_TYPE_RANK_CRAFT,
    LIMIT_TYPE_RANK_WUDAO_FIGHT,
    LIMIT_TYPE_WUDAO_ROUND_FIGHT,
    
    LIMIT_TYPE_DESIGNATION,

    LIMIT_TYPE_ESCORT,
    LIMIT_TYPE_CENTER_ARENA,
}
#endregion
#region LevelControllerVariant.h
/// <summary>
/// The parameter defaults to true, so invoking the delegate with no argument passes RefreshStory as
/// true. A target method must still declare the bool parameter.
/// </summary>
public delegate void LevelUpSkillCallBack(bool RefreshStory = true);

/// <summary>
/// Values do not follow declaration order. SPECIALIDREACHED is 3 though declared last in this
/// group, and ENEMYDEADCOUNT (5) is listed after SPECIALIDDEADCOUNT (6). VICTORYEVENT at 0 is also
/// the unset value.
/// </summary>
public enum LevelVictoryConditionType
{
    LC_VICTORYEVENT = 0,
    LC_MAINCONTROLARRIVE = 0x0001,
    LC_ENEMYALLDEATH = 0x0002,
    LC_LIMITTIMENODEAD = 0x4,
    LC_SPECIALIDDEADCOUNT = 0X6,
    LC_ENEMYDEADCOUNT = 0X5,
    LC_SPECIALIDREACHED = 0x003,

    // new add
    LC_HEROISALIVE = 0X001E, //存活英雄
    /// <summary>
    /// The later entries run from 0x1E (30) to 0x21 (33), leaving 7 to 29 unnamed.
    /// </summary>
    LC_SPECIALISALIVE = 0X001F, //存活特定NPC
    LC_SPECIALITEMCOUNT = 0X0020, //特定物品
    LC_SPECIALIDREACHEDCOUNT = 0X0021, //达到特定坐标点个数

    LC_UNKOWN = -1
}

/// <summary>
/// LOCALSTANDARD is 0, the three ghost worlds are 1 to 3, and TOTALCOUNT is 4, counting all four
/// spaces.
/// </summary>
public enum LocalBattleWorldSpace
{
    LBWS_LOCALSTANDARD,
    LBWS_GHOSTWORLD_ALPHA,
    LBWS_GHOSTWORLD_BRAVO,
    LBWS_GHOSTWORLD_CHARLIE,
    LBWS_TOTALCOUNT,
}

/// <summary>
/// CombatantMode is 0, so an unset field reads as that mode. SpectatorMode is 1.
/// </summary>
public enum LocalClientBattleMainMode
{
    LCBMM_CombatantMode,
    LCBMM_SpectatorMode,
}

/// <summary>
/// Like the other Local enums whose first member is 0X0001, this one starts at 1 and its second
/// member is 2, so an unset field of value 0 matches no mode.
/// </summary>
public enum LocalDamageCalcResultConfirmationMode
{
    LDCRCM_LOCALCONFIRMATION = 0X0001,
    LDCRCM_SERVERCONFIRMATION,
}

public enum LocalDamageCalcResultSyncMode
{
    LDCRSM_ONLYLOCAL = 0X0001,
    LDCRSM_NEEDSYNCSERVER,
}

public enum LocalEntityCommandSyncMode
{
    LCCSM_ONLYLOCAL = 0X0001,
    LCCSM_NEEDSYNCSERVER,
}

public enum LocalEntityControlMode
{
    LECM_LOCALMASTER = 0X0001,
    LECM_REMOTESLAVE,
}

public enum LocalLevelConditionExecSellteResultMode
{
    LLCESRM_EXECLOCALSELLTE = 0X0001,
    LLCESRM_EXECSERVERSELLTE,
}

public enum LocalLevelControllerActiveMode
{
    LLCAM_ACTIVELOCALCONTROLLER = 0X0001,
    LLCAM_NOLOCALCONTROLLER,
}

public enum LocalLevelControllerCommandExecMode
{
    LLCCEM_EXECLOCALCOMMAND = 0X0001,
    LLCCEM_EXECSERVERCOMMAND,
    /// <summary>
    /// EXECBOTH is 3. The type has no Flags attribute, so 3 is a value of its own, even though it
    /// equals LOCALCOMMAND | SERVERCOMMAND in bits.
    /// </summary>
    LLCCEM_EXECBOTH,
}

public enum LocalLevelControllerCommandSyncMode
{
    LLCCSM_ONLYLOCAL = 0X0001,
    LLCCSM_NEEDSYNCSERVER,
}
#endregion
#region GenerallData/Common/ClientLogicUnit.cs
/// <summary>
/// Groups 1 to 4 map to 0 to 3, and LBG_MAX is 4, the group count.
/// </summary>
public enum LogicBattleGroup
{
    LBG_Group1 = 0,
    LBG_Group2,
    LBG_Group3,
    LBG_Group4,
    LBG_MAX,
}
#endregion
#region LoginErrorProtocol.h
public enum LoginResult
{
    OK = 0X0000,
    ERROR_VERSION,
    ERROR_ACCOUNT,
    NEW_LOGIN,
    WAITING,
    INDULGE,
    DISABLE_ACCOUNT,
    DISABLE_IP,
    EMPTY_PASSWD,
    REGISTER_OK,
    RECONNECT_OK,
    ACCOUNT_EXISTING,
    /// <summary>
    /// Values 0 to 11 run in order from OK. This one is set to 13, so 12 has no name, and casting
    /// 12 to LoginResult gives an unnamed value.
    /// </summary>
    PPSDK_SESSION_TIMEOUT = 13,
}
#endregion
#region CommonFile/LootLogic.cs
/// <summary>
/// Plain struct of three public fields. The field LootType shares its name with the enum LootType,
/// and C# resolves which one is meant from context.
/// </summary>
public struct LootNode
{
    public ViEnum32<LootType> LootType;
    public int LootValue;
    public int HideTrackBtn;
}

public enum LootType
{
    LOOT_TYPE_SYSTEM = 0,
    LOOT_TYPE_SPACE,
}
#endregion
#region ClientSceneManager.cs
public enum MAGIC_WND_TYPE
{
    WND_MAGIC,
    WND_EFFECT
}
#endregion
#region protocol/MailProtocol.h
/// <summary>
/// Starts at 1: Read is 1 and GetReward is 2, so 0 names no action.
/// </summary>
public enum MailHandleType
{
    Read = 1,
    GetReward = 2
}
#endregion
#region GenerallData/Common/MecanimAction.cs
public enum MecanimEventEmitTypes
{
    Default = 0,
    Upwards = 1,
    Broadcast = 2,
    Delegate = 3,
}

/// <summary>
/// Values are implicit from None at 0: Int32 is 1, Float 2, String 3 and Boolean 4. Reordering
/// would change what a stored number means.
/// </summary>
public enum MecanimEventParamTypes
{
    /// <summary>
    /// (no param)
    /// </summary>
    None = 0,
    /// <summary>
    /// (Int32)
    /// </summary>
    Int32,
    /// <summary>
    /// (float)
    /// </summary>
    Float,
    /// <summary>
    /// (string)
    /// </summary>
    String,
    /// <summary>
    /// (bool)
    /// </summary>
    Boolean,
};
#endregion
#region protocol/MentalProtocol.h
public enum MentalMasterType
{
    MENTAL_MASTER_STRENGTH = 0,
    MENTAL_MASTER_STAR = 1,
}

/// <summary>
/// NONE is 0 and ONE through SIX take 1 to 6, so each slot's value equals its number.
/// </summary>
public enum MentalPostionType
{
    MENTAL_POSTION_NONE = 0, //空
    MENTAL_POSTION_ONE,
    MENTAL_POSTION_TWO,
    MENTAL_POSTION_THREE,
    MENTAL_POSTION_FOUR,
    MENTAL_POSTION_FIVE,
    MENTAL_POSTION_SIX,
};

/// <summary>
/// An unset value reads as NotCollect, since that member is 0.
/// </summary>
public enum MentalRobRewardState
{
    NotCollect = 0,
    Collected = 1,
}

public enum MentalSwitchType
{
    TYPE_SWITCH = 0,  //交换
    TYPE_WEAR   = 1,  //装备
}
#endregion
public enum MsgType
{
    TYPE_ACTIVE,
    TYPE_LESSHERO,
    TYPE_LESSXIANYU,
    TYPE_COSTXIANYU,
}
#region GenerallData/Common/NPCAIDef.cs
/// <summary>
/// Each bit is 1 shifted by the matching NPCAIActionType value. PATROL is type 1 and bit 2, CHASE
/// is type 2 and bit 4, up to Demonstrate at type 8 and bit 256, while NONE has no bit. A combined
/// mask such as PATROL | CHASE is 6.
/// </summary>
public enum NPCAIActionMask
{
    PATROL = 2,
    CHASE = 4,
    HOMING = 8,
    TALK = 16,
    FLEE = 32,
    CURE = 64,
    FIREWALL = 128,
    Demonstrate = 256
}

public enum NPCAIActionType
{
    NONE = 0,
    PATROL,
    CHASE,
    HOMING,
    TALK,
    FLEE,
    CURE,
    FIREWALL,
    Demonstrate,
    /// <summary>
    /// TOTAL is 9, one past Demonstrate at 8.
    /// </summary>
    TOTAL
}
#endregion

#region GenerallData/Common/NPCAIEvent.cs
public enum NPCAIEvent
{
    START_AUTO_ATTACK = 0,
    END_AUTO_ATTACK,
    ATTACK,
    ATTACKED,
    KILL,
    KILLED,
    DIE,
    REVIVAL,
    /// <summary>
    /// TOTAL is 8, the number of events 0 to 7.
    /// </summary>
    TOTAL,
}
#endregion
#region GenerallData/Common/NPCAIEventMask.cs
/// <summary>
/// Each bit is 1 shifted by the same member's NPCAIEvent value, so ATTACKED (event 3) is bit 8 and
/// REVIVAL (event 7) is 128. Shifting 1 left by an event's int value gives its bit here.
/// </summary>
public enum NPCAIEventMask
{
    START_AUTO_ATTACK = (1 << 0),
    END_AUTO_ATTACK = (1 << 1),
    ATTACK = (1 << 2),
    ATTACKED = (1 << 3),
    KILL = (1 << 4),
    KILLED = (1 << 5),
    DIE = (1 << 6),
    REVIVAL = (1 << 7),
}
#endregion
#region GenerallData/Common/NPCAIStruct.cs
/// <summary>
/// Holds one NPC's AI settings as fields only, in declaration order. Reserve_4 through Reserve_19
/// are sixteen int slots with no named meaning.
/// </summary>
public struct NPCAIStruct
{
    private ViEnum32<NPCAIType> Type;

    private ViForeignKey32<ThreatStandardStruct> ThreatStandard;
    //围观附近好友半径 0 代表同阵营全嘲讽
    public int ShoutRange;
    //AI 动作策刺掩码
    public ViMask32<NPCAIActionMask> AIActionMask;
    //操作模式
    public ViMask32<ActionStateMask> ActionStateMask;
    public int ShoutDemonstrateRange;
    //自动攻击技能
    public ViForeignKey32<AutoAttackStructView> AutoAttackSpell;
    public int Reserve_4;
    public int Reserve_5;
    public int Reserve_6;
    public int Reserve_7;
    public int Reserve_8;
    public int Reserve_9;
    public int Reserve_10;
    public int Reserve_11;
    public int Reserve_12;
    public int Reserve_13;
    public int Reserve_14;
    public int Reserve_15;
    public int Reserve_16;
    public int Reserve_17;
    public int Reserve_18;
    public int Reserve_19;
}
#endregion
#region GenerallData/Common/NPCData.cs
public enum NPCAIType
{
    //无AI
    NONE = 0,
    //休闲
    PASSIVE,
    //主动
    ACTIVE,
    /// <summary>
    /// TOTAL is 3, counting NONE, PASSIVE and ACTIVE.
    /// </summary>
    TOTAL,
}
#endregion
#region GenerallData/Common/NPCFleeStruct.cs
/// <summary>
/// Fields only, so a new instance has every int at 0. The probability, scale and duration fields
/// are raw ints with no unit stated in this struct.
/// </summary>
public struct NPCAttributeStruct
{
    // NPC等级评分
    public ViEnum32<NPCEliteLevel> EliteLevel; //精英类型 Value/NPCState.xml
    //缺省脱战恢复
    public ViEnum32<BoolValue> HomeRecover; //HP/SP是否回满
    public int Reserve_0;
    public int Reserve_1;
    public int Reserve_2;
    public int Reserve_3;
    public int MaxHP;
    public int MaxSP;

    //攻防命闪回暴 就那么怪异
    //进攻
    public int AttackPower;
    //物防
    public int DefencePower;
    //命中
    public int HitPower;
    //闪避
    public int DodgePower;
    //暴击
    public int CriticalPower;
    //反暴击
    public int DisCriticalPower;
    //暴击倍数
    public int CriticalScale;
    //进攻力修正倍率
    public int DamageOutScale;
    //防守力修正倍率
    public int DamageInScale;
    //造成攻击有几率回血
    public int AttackPatchHPProbability;
    public int AttackPatchHPScale;
    //受击反伤比率
    public int AttackedReflactProbability;
    public int AttackedReflactScale;
    //免死概率
    public int DisDieProbability;
    //眩晕概率
    public int SwoonProbability;
    public int SwoonDuration;
    //免眩概率
    public int DisSwoonProbability;
    public int Reserve_4;
    public int Reserve_5;
    public int Reserve_6;
}
#endregion
#region GenerallData/Common/NPCBattleStruct.cs
/// <summary>
/// Most distances, speeds and times here are plain ints. Only AttackRange has a unit given in its
/// comment.
/// </summary>
public struct NPCBattleStruct
{
    // NPC 的真身半径
    public int BodyRadius;

    // 巡逻范围
    public int PatrolRange;

    // 追逐范围
    public int ChaseRange;

    // NPC的日间视野
    public int DayViewRange;

    // 演示间隔
    public int DemonstrateSpan;

    // 尸体时间
    public int CorpseTime;

    // 复活时间
    public int ReliveTime;

    // 奔跑速度
    public int RunSpd;

    //演示范围
    public int DemonstrateRangeInf;

    //击退距离
    public int KnockBackRange;

    // 击退移动速度
    public int KnockBackSpd;

    //攻击类型
    public ViEnum32<AttackType> AttackType;

    //伤害类型
    public ViEnum32<DamageType> DamageType;

    // 攻击范围（单位码，M级别，非讯伤半径）
    public ViValueRange AttackRange;

    // 动作间隔
    public int ActionSpan;

    // 攻击生效时间（前置时间）
    public int AttackHitTime;

    public ViValueRange DamageIn;
    public int Reserve_3;
}
#endregion
#region GenerallData/Common/NPCState.cs
/// <summary>
/// NORMAL is 0, RARE 1 and ELITE 2. BOSS_0 to BOSS_9 take 3 to 12, so a boss of n stars has value n
/// + 3. WORLD_BOSS is 13, DOTA_SCORE_BOSS 14 and TOTAL 15.
/// </summary>
public enum NPCEliteLevel
{
    NORMAL = 0, //普通
    RARE, //卓越
    ELITE, //精英
    BOSS_0, //普通BOSS
    BOSS_1, //一星BOSS
    BOSS_2, //二星BOSS
    BOSS_3, //三星BOSS
    BOSS_4, //四星BOSS
    BOSS_5, //五星BOSS
    BOSS_6, //六星BOSS
    BOSS_7, //七星BOSS
    BOSS_8, //八星BOSS
    BOSS_9, //九星BOSS
    WORLD_BOSS, //世界BOSS
    DOTA_SCORE_BOSS, //竞技场延安府城主
    TOTAL,
}
#endregion
#region GenerallData/Common/NPCFleeStruct.cs
public struct NPCFleeStruct
{
    public ViValueRange HPPerc;
    /// <summary>
    /// Typed on NPCAIEventMask, whose members are single bits, so several events can be combined in
    /// one value.
    /// </summary>
    public ViMask32<NPCAIEventMask> EventMask;
    public int Range;
    public int Duration;
    public int Span;
    public int Speed;
    public int Reserve_0;
    public int Reserve_1;
    public int Reserve_2;
    public int Reserve_3;
    public int Reserve_4;
}
#endregion
#region GenerallData/Common/NPCStaticData.cs
public enum NPCFunctionType
{
    NPCFUNCTIONTYPE_MONSTER = 0, //怪物NPC
    NPCFUNCTIONTYPE_NPC, //功能NPC，berif Talk
    NPCFUNCTIONTYPE_GUARD,
    NPCFUNCTIONTYPE_RESOURCE, //采集NPC
    NPCFUNCTIONTYPE_CURE_TOWER, //祥光八卦逆转乾坤
    NPCFUNCTIONTYPE_FIRE_WALL, //障障火墙 100%伤害
}
#endregion
#region LFramework_Common/Logic/NPCData.cs
public enum NPCOwnType
{
    //无
    NONE = 0,
    //攻击冷却时间
    DAMAGE_COOLINGDOWN = 1,
    TOTAL = 2,
}
#endregion

/// <summary>
/// Explicit values 0 to 8 with no gaps.
/// </summary>
public enum NPCTaskWinData
{
    RoleBoard = 0, //人物信息
    Bar = 1, //酒馆
    Copy = 2, //副本
    PVP = 3, //对战
    Cave = 4, //洞府
    Task = 5, //任务
    NameBoard = 6, //花名牌
    Mail = 7, //信件
    Trial = 8, //试炼
}

/// <summary>
/// Implicit values run from NONE at 0 to HONGBAO at 15. For example, STRONGHOLD is 11.
/// </summary>
public enum NoticeType
{
    NOTICE_TYPE_NONE,
    NOTICE_TYPE_TEAM_LEVEL, //战队升级公告
    NOTICE_TYPE_GET_HERO, //获得武将公告
    NOTICE_TYPE_HERO_STAR, //星级提升公告
    NOTICE_TYPE_HERO_RANK, //阶级提升公告
    NOTICE_TYPE_GET_EQUIP, //获得仙器
    NOTICE_TYPE_PLAYER_PK, //玩家PK
    NOTICE_TYPE_ARENA_RANK, //掌门战排名
    NOTICE_TYPE_RECHARGE_MONEY, //充值榜
    NOTICE_TYPE_OCCUPY_STRONGHOLD, //占领据点
    NOTICE_TYPE_WENQUXING, //问取星
    NOTICE_TYPE_STRONGHOLD, //据点公告1 
    NOTICE_TYPE_FIGHT_RANK, //战队战力排行
    NOTICE_TYPE_CRAFT_RANK, //工匠坊排行
    NOTICE_TYPE_POPULAR_RANK, //人气排行
    NOTICE_TYPE_HONGBAO, //红包公告
}
#region common/const_entity.h
/// <summary>
/// NULL is 0 and the four occupations are 1 to 4. OCCUPATION_MAX is 5, so a table indexed by value
/// needs 5 entries to include slot 0.
/// </summary>
public enum OccupationType
{
    OCCUPATION_NULL = 0,
    OCCUPATION_FIGHTER = 1,
    OCCUPATION_ENCHANTER = 2,
    OCCUPATION_MELEE_FIGHTER = 3,
    OCCUPATION_BOWMAN = 4,
    OCCUPATION_MAX
};
#endregion

/// <summary>
/// Takes nothing and returns nothing, so any state the target needs must come from its own fields
/// or closure.
/// </summary>
public delegate void OnChanllengeBuyCallBack();

/// <summary>
/// Both arguments are typed object, so a target must cast them back to what the caller passed, and
/// value types arrive boxed.
/// </summary>
public delegate void OnWindowCloseCallBack(object p1, object p2);

#region protocol/OperatorActivtyProtocol.h
/// <summary>
/// No member has an explicit value, so each takes its place in the list: NULL is 0, MONTH_CARD 7
/// and DOUBLE_GET 23.
/// </summary>
public enum OperatorActionType
{
    ACTION_TYPE_NULL = 0, // 所有数据
    ACTION_SERVER_REWARD, //开服奖励
    ACTION_GIVE_MONEY, //赠送仙玉
    ACTION_ONLINE_REWARD, //在线奖励
    ACTION_BLACK_MARKET, //地下黑市
    ACTION_SEVEN_TARGET, //开服7日目标( includes DebtReturn from 7.19 )
    ACTION_LICKY_ROUND, //幸运转盘
    ACTION_MONTH_CARD, //月卡
    ACTION_LEVEL_REWARD, //冲级红包奖励(升级礼包)
    ACTION_VIP_REWARD, //VIP专属红包奖励(VIP礼包)
    ACTION_HALF_REWARD, //前期充值大红包奖励
    ACTION_DAILY_REWARD, //日充值送仙玉
    ACTION_EXCHANGE_CODE, //最大兑换码
    ACTION_VIP_MONTH_CARD, //至尊月卡
    ACTION_DAY_CHARGE_REWARD, //单日充值奖励
    ACTION_TOTAL_CHARGE_REWARD, //累计登入奖励
    ACTION_DURATION_CHARGE_REWARD, //限时充值翻倍奖励
    ACTION_TOTAL_CONSUME_REWARD, //累计消费钻石返还
    ACTION_TRUNABLE, // 超值转盘'
    ACTION_EXCHANGE, // 数码兑换
    ACTION_SINGLE_CHARGE_REWARD, //每日单笔充值领取奖励
    ACTION_ACCUMULATE_REWARD, //累计充值奖励
    ACTION_LEVEL_LIMIT_CHARGE_GIFT, //礼包在限制等级之内领取价格折扣(限等级时间礼包)
    ACTION_DOUBLE_GET, // 充值翻倍 for every service
    /// <summary>
    /// DOUBLE_GET0 to DOUBLE_GET6 take 24 to 30. Removing them would move RECHARGE_REBATE off 31,
    /// along with every member after it.
    /// </summary>
    ACTION_DOUBLE_GET0, // Obsolete
    ACTION_DOUBLE_GET1, // Obsolete
    ACTION_DOUBLE_GET2, // Obsolete
    ACTION_DOUBLE_GET3, // Obsolete
    ACTION_DOUBLE_GET4, // Obsolete
    ACTION_DOUBLE_GET5, // Obsolete
    ACTION_DOUBLE_GET6, // Obsolete
    ACTION_RECHARGE_REBATE, // 充值返利
    //排行活动
    ACTION_RANK_TYPE_LEVEL,
    /// <summary>
    /// This rank block runs from RANK_TYPE_LEVEL at 32 to ROUND at 36, with TEAM_FIGHTPOWER at 33.
    /// </summary>
    ACTION_RANK_TYPE_TEAM_FIGHTPOWER,
    ACTION_RANK_TYPE_CRAFT,
    ACTION_RANK_TYPE_WUDAOHUI,
    ACTION_RANK_TYPE_ROUND,
    
    /// <summary>
    /// TIMELIMIT_RECHARGE is 37, and the list ends at 40 with the member after
    /// RANK_TYPE_VIP_RECHARGE.
    /// </summary>
    ACTION_TIMELIMIT_RECHARGE, //限时豪礼
    ACTION_WX_SHARE, //微信分享
    ACTION_RANK_TYPE_VIP_RECHARGE,
    ACTION_BAIDU_WAIMAI,
};
#endregion
#region GenerallData/Common/PackageItemData.cs
public enum PackageShowTypeEnum
{
    All = 0,
    Equip = 1,
    ServantChip = 2,
    Equip_Clip = 3,
    Arifact_Clip = 4,
    Consunmables = 5,
    MateStuff = 6,
    MateStuff_Chip = 7,
    /// <summary>
    /// PackageShowTypeMax is 8, one past MateStuff_Chip at 7, and All at 0 is the unset value.
    /// </summary>
    PackageShowTypeMax = 8,
}

#endregion
