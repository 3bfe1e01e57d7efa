/********************************************************************
生成日期:	01/30/2013 12:12:12
类    名: 	Enumerator
描    述:	枚举类
*********************************************************************/

using System;
using UnityEngine;

#region Utility_Enum
/// <summary>
/// Members take implicit values in declaration order, starting at 0, so inserting or moving a
/// member renumbers every member after it; blank lines and comments between groups don't break the
/// count.
/// </summary>
public enum PropertyIndex
{
    /// <summary>
    /// Value 0, which is also default(PropertyIndex), so an unset field reads as this member and
    /// not as HPMax, which is 1.
    /// </summary>
    PROPERTY_INDEX_NULL,
    HPMax,
    HPMaxScale,
    PhyAttack,
    PhyAttackScale,
    MagicAttack,
    MagicAttackScale,
    PhyDefence,
    PhyDefenceScale,
    MagicDefence,
    MagicDefenceScale,

    /// <summary>
    /// The count runs on across the blank line: HitRate is 11 and CriticalDamageRate is 19.
    /// </summary>
    HitRate,
    Hit,
    HitDefenseRate,
    HitDefense,
    CriticalRate,
    Critical,
    CriticalDefenseRate,
    CriticalDefense,
    CriticalDamageRate,
    
    /// <summary>
    /// PhyDamageReduceScale is 20, and this run ends with MagicDefenseBrokenRate at 41.
    /// </summary>
    PhyDamageReduceScale,
    MagicDamageReduceScale,
    DamageReduceScale,//可能是带攻防一起计算的减免
    CureHPAddValue,
    CureHPAddScale,
    BeCureHPAddScale,
    EarthScale,
    WindScale,
    WaterScale,
    FireScale,
    BreakDefense,
    Break,
    MoveSpeed,
    MoveSpeedScale,
    AttackSpeed,
    AttackSpeedScale,
    HPStealLevel,
    HPStealRate,
    PhyDefenseBroken,
    PhyDefenseBrokenRate,
    MagicDefenseBroken,
    MagicDefenseBrokenRate,

    /// <summary>
    /// Resistance is 42; TotalDamageAdd is 55 and TotalDamageReduce is 56.
    /// </summary>
    Resistance,//可能是控制抗性
	HPRestoreOn,
    HPRestoreOnScale,
    HPRestoreOff,
    HPRestoreOffScale,
    EarthDefenseScale,
    WindDefenseScale,	
    WaterDefenseScale,
    FireDefenseScale,
    CoolingReduceScale,//CD缩减
    CritalReduceScale,
    PhysicAntiHitScale,
    MagicAntiHitScale,
    TotalDamageAdd,
    TotalDamageReduce,

    /// <summary>
    /// The three Reduce/Add pairs take 57 to 62, with Reduce before Add in each, so StunStateReduce
    /// is 57 and PropertyStateAdd is 62.
    /// </summary>
    StunStateReduce,
    StunStateAdd,
    SilentStateReduce,
    SilentStateAdd,
    PropertyStateReduce,
    PropertyStateAdd,

    /// <summary>
    /// AttackAddValue is 63 through DefsenseAddRate at 66; the two Value members come before the
    /// two Rate members.
    /// </summary>
    AttackAddValue,
    DefsenseAddValue,
    AttackAddRate,
    DefsenseAddRate,

    DefenseBroken,
    DefenseBrokenRate,

	/// <summary>
	/// ReduceSkillInitCD is 69, and PVPDamageReduceScale, the last member before the bound, is 72.
	/// </summary>
	ReduceSkillInitCD,
    ReduceSkillUseCD,
    PVPDefenseBrokenRate,
    PVPDamageReduceScale,
    /// <summary>
    /// Its value, 73, equals the number of members before it, so an array of this length indexed by
    /// PropertyIndex has one slot for each of them, 0 to 72.
    /// </summary>
    PROPERTY_INDEX_MAX,
};

/// <summary>
/// Numbering starts at 100, well above PropertyIndex.PROPERTY_INDEX_MAX (73), so values of the two
/// enums stored in one int stay apart.
/// </summary>
public enum PropertyAddIndex
{ 
    /// <summary>
    /// The five members follow the order of HPMax (1), PhyAttack (3), MagicAttack (5), PhyDefence
    /// (7) and MagicDefence (9) in PropertyIndex, skipping the Scale entries, and take 100 to 104.
    /// </summary>
    HPMax_ADD = 100,
    PhyAttack_ADD,
    MagicAttack_ADD,
    PhyDefence_ADD,
    MagicDefence_ADD
}

/// <summary>
/// Implicit values: the three PHYSIC members are 0 to 2, the three MAGIC members 3 to 5, and
/// BOSS_FIGHT_TYPE is 6.
/// </summary>
public enum RobotDefineType
{ 
    PHYSIC_ATTACK_TYPE,
    PHYSIC_DEFINE_TYPE,
    PHYSIC_ASSIST_TYPE,
    MAGIC_ATTACK_TYPE,
    MAGIC_DEFINE_TYPE,
    MAGIC_ASSIST_TYPE,
    BOSS_FIGHT_TYPE,
}

/// <summary>
/// Values are implicit, from T_ConfigData at 0 to T_UnkownType at 40 (T_Scene is 37), so an
/// insertion shifts every later member, the last one included.
/// </summary>
public enum ResType
{
    T_ConfigData,             //配置文件
    T_NPC,                   //NPC
    T_Player,            		 //玩家
    T_DynamicScenePrefab,	 //场景动态元素
    T_SkillEffect,          // 技能特效
    T_EventSoundAgent,		//场景事件声音
    T_PlayerWeapon,		//玩家装备武器
    T_DynamicUIPrefab,	//UI动态对象
    T_UIDynamicTexture,	//UI动态贴图
    T_Skill_AttackObject,			//攻击对象
    T_Skill_LogicObject,			//技能逻辑动态对象//
    T_Movie,						// 电影特效
    T_DropItem,						// 掉落物品
    T_UIWnd,						//UI Wnd
    T_Trigger,						//触发器
    T_Music,						// 音乐
    T_EffectSound,					// 特效声音
    T_UISound,						// UI声音
    T_SceneSound,					// 场景声音
    T_CharacterBasic,				// 角色基础组件
    T_EventSoundSource,				// 场景事件声音音源
    T_ObjectEffectSoundSource,		// 场景物体效果声音
    T_MusicSource,					// 音乐	音源
    T_NPCResources,					// NPC的组成资源
    T_PlayerResources,				// 玩家的组成资源
    T_SceneResources,               // 场景资源
    T_UICommonRes,                  // 通用ui资源
    T_ShaderLib,                     //  渲染库
    /// <summary>
    /// The T_Inner_ members form one contiguous block from 28 to 36, so a range test between
    /// T_Inner_CharacterContorller and T_Inner_AIMainDispatcher covers exactly them.
    /// </summary>
    T_Inner_CharacterContorller,	// 角色控制器
    T_Inner_SkillPrimaryController, // 基础技能控制器
    T_Inner_SkillAttackObject,		// 技能攻击对象
    T_Inner_BuffController,		    // BuffCtrl
    T_Inner_AIController,            // AICtrl
    T_Inner_SkillShowController,      // 技能表演控制器
    T_Inner_MovieController,        // 电影动画控制器
    T_Inner_LevelMainLogicController, // 大地图主逻辑
    T_Inner_AIMainDispatcher,        // AI主逻辑
    T_Scene,						// Scene	
    T_VIB,
    T_ShowModel,
    /// <summary>
    /// Value 40. Casting an int outside 0 to 40 to ResType still succeeds and gives an unnamed
    /// value; it does not turn into this member by itself.
    /// </summary>
    T_UnkownType,
}

/// <summary>
/// RESOURCE_WEAPON is 0, and therefore also the default; RESOURCE_LOOT is 1.
/// </summary>
public enum ResourceType
{
    RESOURCE_WEAPON,
    RESOURCE_LOOT
}
#endregion
#region QuestEnum
/// <summary>
/// Quest Enum
/// </summary>
public enum QuestContentType
{
  /// <summary>
  /// SMALL_SPACE, TALK and KILL_NPC take 1 to 3 between NONE (0) and TOTAL (4). TOTAL is one past
  /// the last of them, so an array of TOTAL entries has indexes 0 to 3.
  /// </summary>
  NONE = 0,     //start
  SMALL_SPACE,  //接触到小地图传送点
  TALK,         //对话NPC
  KILL_NPC,     //击杀某个NPC
  TOTAL
}

[Serializable]
public enum QuestState
{
  /// <summary>
  /// Implicit values: UN_COMPLETED is 0, COMPLETED 1 and COMMITED 2, followed by QUEST_STATE_NULL
  /// at 3 and QUEST_STATE_CAN_FINISH at 4.
  /// </summary>
  UN_COMPLETED,            //未放弃任务
  COMPLETED,       //已完成
  COMMITED,      //已提交
  /// <summary>
  /// No state can be read (there is no local player); after the server's states, so it matches
  /// none of them.
  /// </summary>
  QUEST_STATE_NULL,
  /// <summary>
  /// The quest can be handed in. Tested as a bit of a quest row's Mask, where its value 4 is
  /// QuestMask.QUEST_COMMIT.
  /// </summary>
  QUEST_STATE_CAN_FINISH,
};

/// <summary>
/// [Flags], with one bit per member, so masks combine with | and are tested with &amp;: AUTO_COMMIT
/// | QUEST_COMMIT is 5, and its ToString gives "AUTO_COMMIT, QUEST_COMMIT". No member is 0, so an
/// empty mask prints as "0".
/// </summary>
[Flags]
public enum QuestMask
{
  AUTO_COMMIT = 0x00000001,
  QUEST_ACCEPT = 0x00000002,
  QUEST_COMMIT = 0x00000004,
  /// <summary>
  /// RESERVE1 and RESERVE2 take bits 8 and 16.
  /// </summary>
  RESERVE1 = 0x00000008,
  RESERVE2 = 0x00000010,
}
#endregion
/// <summary>
/// internal, so only code in the same assembly can name it; Vertical is 0 and Horizonl is 1.
/// </summary>
internal enum ScrollMoveMent
{
    Vertical,
    Horizonl,
}
/// <summary>
/// Implicit values 0 to 3, from PixelPerfect to KeepBoth; PixelPerfect is what an unset field
/// holds.
/// </summary>
public enum StreamedTextureScale
{
    PixelPerfect,   //伸缩
    ScaleByWidth,   //按宽伸缩
    ScaleByHeight,  //按高伸缩
    KeepBoth,       //固定增加，改变分辨率不伸缩
}

#region TalingData
//A/B Test
public enum StatusVarsEnum
{
  /// <summary>
  /// The numbers are explicit, so reordering these lines leaves each value as it is: BattleFail
  /// stays 4.
  /// </summary>
  GrabTargetTab=0,
  GrabTargetItem=1,
  GrabBattleResult =2,
  GrabTargetChip=3,
  BattleFail =4,
}
#endregion

/// <summary>
/// The explicit values are indexes, not the sizes in the names: Resolution_1024_768 is 2.
/// </summary>
public enum ResolutionEnmu
{
  Resolution_1136_640 = 0,
  Resolution_960_640 = 1,
  Resolution_1024_768 = 2
}

#region Quest_002
/// <summary>
/// HIT is 0, which is also the default of an unset field, and CAST is 1.
/// </summary>
public enum SpellCheckAddBuffTime
{
    HIT = 0,
    CAST = 1,
}
#endregion
#region QuestMgr

/// <summary>
/// Implicit values 0 to 20. ROBOT_TYPE_NULL is 0, and WU_DAO_SITE_0 to _2 are 5 to 7, each its
/// suffix plus 5.
/// </summary>
public enum RobotType
{
    ROBOT_TYPE_NULL,
    ROBOT_TYPE_ROB,
    ROBOT_TYPE_ARENA,
    ROBOT_TYPE_FIRST_CHAPTER,
    ROBOT_TYPE_FIGHT_BOSS,
    ROBOT_TYPE_WU_DAO_SITE_0,
    ROBOT_TYPE_WU_DAO_SITE_1,
    ROBOT_TYPE_WU_DAO_SITE_2,
    /// <summary>
    /// STRONG_HOLD HIGH to LOW are 8 to 11, in the same order as StrongholdFightType's 0 to 3, so
    /// matching members differ by 8.
    /// </summary>
    ROBOT_TYPE_STRONG_HOLD_HIGH,
    ROBOT_TYPE_STRONG_HOLD_MIDDLE,
    ROBOT_TYPE_STRONG_HOLD_PRIMARY,
    ROBOT_TYPE_STRONG_HOLD_LOW,
    /// <summary>
    /// ROUND_STAGE_ONE to FIVE are 12 to 16, and the CENTER_ARENA members follow at 17 to 20, with
    /// ALL last.
    /// </summary>
    ROBOT_TYPE_ROUND_STAGE_ONE,
    ROBOT_TYPE_ROUND_STAGE_TWO,
    ROBOT_TYPE_ROUND_STAGE_THREE,
    ROBOT_TYPE_ROUND_STAGE_FOUR,
    ROBOT_TYPE_ROUND_STAGE_FIVE,
    ROBOT_TYPE_CENTER_ARENA_QING,
    ROBOT_TYPE_CENTER_ARENA_YI,
    ROBOT_TYPE_CENTER_ARENA_HAO,
    ROBOT_TYPE_CENTER_ARENA_ALL,
};

/// <summary>
/// TYPE_NULL is 0 and the default; the other three are 1 to 3.
/// </summary>
public enum SpellEffectType
{
    TYPE_NULL,
    TYPE_GO_HOME,
    TYPE_DEAD,
    TYPE_RAND_POS,
}
#endregion

#region SkillMgr 技能相关
/// <summary>
/// The implicit values 0 to 5 serve as bit positions for SpellViewEffectMask, so reordering this
/// enum also changes those mask values.
/// </summary>
public enum SpellViewEffectType
{
    TYPE_PUSH,				// 推开
    TYPE_DIS_PUSH,		        // 物体拉近
    TYPE_PLAYER_AUTO_FOCUS,	// 主角自动寻敌
    TYPE_NPC_AUTO_FOCUS,		// NPC 自动寻敌
    TYPE_REMOTE,				// 远程攻击
    TYPE_COMMON_SPELL,		// 通用自由技能
}

/// <summary>
/// Each member is 1 shifted left by the same-named SpellViewEffectType value: TYPE_PUSH is 1,
/// TYP_DIS_PUSH 2, the two focus members 4 and 8, TYPE_REMOTE 16 and TYPE_COMMON_SPELL 32;
/// TYPE_PUSH | TYPE_REMOTE is 17.
/// </summary>
public enum SpellViewEffectMask
{
    TYPE_PUSH = 1<< SpellViewEffectType.TYPE_PUSH,				// 推开
    TYP_DIS_PUSH = 1<< SpellViewEffectType.TYPE_DIS_PUSH,		        // 物体拉近
    TYPE_PLAYER_AUTO_FOCUS = 1<< SpellViewEffectType.TYPE_PLAYER_AUTO_FOCUS,	// 主角自动寻敌
    TYPE_NPC_AUTO_FOCUS = 1<< SpellViewEffectType.TYPE_NPC_AUTO_FOCUS,		// NPC 自动寻敌
    TYPE_REMOTE = 1<< SpellViewEffectType.TYPE_REMOTE,				// 远程攻击
    TYPE_COMMON_SPELL = 1 << SpellViewEffectType.TYPE_COMMON_SPELL,		// 通用自由技能
}

/// <summary>
/// The values are explicit, and SpellTypeMask takes its bits from them, so changing a number here
/// moves the matching mask bit.
/// </summary>
public enum SpellType
{
    PASSIVE = 0,          // 被动
    ACTIVE = 1,           // 普通可点击
    PROBABILITY = 2,      // 概率
    COMMON = 3,           // 普通技能（释放时不顿帧）
    BORN = 4              // 出生技能
}

/// <summary>
/// Each bit is 1 shifted by the SpellType value: PASSIVE 1, ACTIVE 2, PROBABILITY 4, COMMON 8, BORN
/// 16. ACTIVE | COMMON is 10, and [Flags] makes it print as "ACTIVE, COMMON".
/// </summary>
[Flags]
public enum SpellTypeMask
{
    PASSIVE = 1 << SpellType.PASSIVE,          // 被动
    ACTIVE = 1 << SpellType.ACTIVE,           // 普通可点击
    PROBABILITY = 1 << SpellType.PROBABILITY,      // 概率
    COMMON = 1 << SpellType.COMMON,           // 普通技能（释放时不顿帧）
    BORN = 1 << SpellType.BORN              // 出生技能
}

/// <summary>
/// Numbering starts at 1, so default(SpellAction), which is 0, matches neither member; a field that
/// is never set does not read as ENTER_ATTACK.
/// </summary>
public enum SpellAction
{
    ENTER_ATTACK = 1,
    EXIT_ATTACK = 2,
}
#endregion
// 玩家收到服务器的Hook方法名称
public enum PlayerClientMethod
{
    /// <summary>
    /// Each value equals the number in the member's name, from 0 up to METHOD_201 at 201, only
    /// because the members are implicit and contiguous; adding or removing one breaks that match
    /// for every later member.
    /// </summary>
    METHOD_0_OnEnterSpace,
    METHOD_1_OnExitSpace,
    METHOD_2_OnAddBlockDoor,
    METHOD_3_OnDelBlockDoor,
    METHOD_4_OnAddBlockDoor,
    METHOD_5_OnDelBlockDoor,
    METHOD_6_StartMovie,
    METHOD_7_EndMovie,
    METHOD_8_ActiveAreaTrigger,
    METHOD_9_DeactiveAreaTrigger,
    METHOD_10_UpdateNPCFocus,
    METHOD_11_OnDash,
    METHOD_12_OnAddGroupNPC,
    /// <summary>
    /// Members whose names repeat after the number, such as the three AddNPC entries 13, 14 and 15,
    /// are still distinct values.
    /// </summary>
    METHOD_13_AddNPC,
    METHOD_14_AddNPC,
    METHOD_15_AddNPC,
    METHOD_16_OnAddNPC,
    METHOD_17_OnLootItem,
    METHOD_18_OnEnterSpace,
    METHOD_19_OnEnterArenaSpace,
    METHOD_20_OnEnterBattleSpace,
    METHOD_21_OnEnterActivitySpace,
    METHOD_22_OnArenaBattle,
    METHOD_23_DoOwnSpell,
    METHOD_24_OnClearSpace,
    METHOD_25_OnSpaceSweepResult,
    METHOD_26_AddBuff,
    METHOD_27_ModValue,
    METHOD_28_SetValue,
    METHOD_29_OnResponePlayerArenaFightList,
    METHOD_30_OnUpdateArenaRankInfo,
    METHOD_31_OnArenaBattleResult,
    METHOD_32_OnResponePlayerArenaTopFollowID,
    METHOD_33_SetLogLevel,
    METHOD_34_Test,
    METHOD_35_Test,
    METHOD_36_PrintPos,
    METHOD_37_PingStat,
    METHOD_38_SetCamera,
    METHOD_39_SetCamera1,
    METHOD_40_SetCamera2,
    METHOD_41_SetCamera3,
    METHOD_42_SetCamera4,
    METHOD_43_DisplayGrid,
    METHOD_44_DisplayBlock,
    METHOD_45_DisplayPath,
    METHOD_46_TimeScale,
    METHOD_47_OnUseExpCard,
    METHOD_48_OnChat,
    METHOD_49_OnPlayerBuyItems,
    METHOD_50_OnResponePlayerHotReward,
    METHOD_51_ResponePlayerBuyExpItem,
    METHOD_52_OnActivityBattleResult,
    METHOD_53_OnResponeActivityBattleFinish,
    METHOD_54_OnStoreSpaceFightResult,
    METHOD_55_OnResponePlayerFightResult,
    METHOD_56_OnResponePlayerRewardItem,
    METHOD_57_OnPlayerReceiveCraftItems,
    METHOD_58_OnResponePlayerHangShowResult,
    METHOD_59_OnResponePlayerStartHang,
    METHOD_60_OnResponePlayerReveiveHangResult,
    METHOD_61_OnResponePalyerEnterHangShowSpace,
    METHOD_62_OnResponePalyerReveiveEventReward,
    METHOD_63_OnResponePlayerRewardTaskOK,
    METHOD_64_OnNotifyPlayerBroadMessage,
    METHOD_65_OnResponePlayerMentalInfo,
    METHOD_66_OnResponePlayerMentalRobList,
    METHOD_67_OnResponeEnterMentalRobSpace,
    METHOD_68_OnResponeMentalFightResult,
    METHOD_69_OnResponeMentalComposeSuccess,
    METHOD_70_OnResponeMentalStrengthSuccess,
    METHOD_71_OnResponeMentalMeltSuccess,
    METHOD_72_OnResponeMentalCollectResult,
    METHOD_73_OnResponePlayerEquipInfo,
    METHOD_74_OnResponeEquipComposeSuccess,
    METHOD_75_OnResponeEquipStrengthSuccess,
    METHOD_76_OnResponeEquipStarSuccess,
    METHOD_77_OnResponeEquipUpgradeSuccess,
    METHOD_78_OnResponeEquipMeltSuccess,
    METHOD_79_OnResponePlayerOneKeyEquipOk,
    METHOD_80_OnResponePlayerLevelRankList,
    METHOD_81_OnResponePlayerSpaceRankList,
    METHOD_82_OnResponePlayerTotalFightRankList,
    METHOD_83_OnResponePlayerSingleFightRankList,
    METHOD_84_OnResponePlayerCraftRankList,
    METHOD_85_OnResponePlayerPopularRankList,
    METHOD_86_OnResponePlayerRoundFightRankList,
    METHOD_87_OnResponePlayerWudaoFightRankList,
    METHOD_88_OnResponePlayerTurntableRankList,
    METHOD_89_OnResponePlayerWulinDetailRankList,
    METHOD_90_OnResponePlayerWulinMasterRankList,
    METHOD_91_OnResponePlayerFactionRankList,
    METHOD_92_OnResponePlayerFactionDonateResult,
    METHOD_93_OnResponePlayerFactionSpaceRankList,
    METHOD_94_OnResponePlayerRechargeRankList,
    METHOD_95_OnResponePlayerFactionTimeRefresh,
    METHOD_96_OnRobotLoginEnd,
    METHOD_97_OnRobotCreateDataEnd,
    METHOD_98_OnCraftSweepResult,
    METHOD_99_OnResponePlayerAllEmailItems,
    METHOD_100_OnResponeEnterMSpace,
    METHOD_101_OnNotifyMSpaceRTData,
    METHOD_102_OnNotifyMSpaceRTData,
    METHOD_103_OnNotifyExitMSpace,
    METHOD_104_OnResponePlayerSuggestFriend,
    METHOD_105_OnResponePlayerFindFriend,
    METHOD_106_OnResponePlayerLookupHeroList,
    METHOD_107_OnResponePlayerSimplePlayerData,
    METHOD_108_OnResponeGiftBag,
    METHOD_109_OnResponePlayerEnterStronghold,
    METHOD_110_OnResponePlayerStrongholdGeneralOfType,
    METHOD_111_OnResponePlayerStrongholdFightList,
    METHOD_112_OnResponePlayerEnterStrongholdSpace,
    METHOD_113_OnResponePlayerSetDefenseOk,
    METHOD_114_OnResponePlayerHandleFightResult,
    METHOD_115_OnNotifyStrongholdRobbed,
    METHOD_116_OnResponePlayerReceiveNowReward,
    METHOD_117_OnResponePlayerReqGetOppnentServant,
    METHOD_118_OnResponePlayerAbandonStronghold,
    METHOD_119_OnResponePlayerGetStrongholdInfo,
    METHOD_120_OnResponePlayerStrongholdReward,
    METHOD_121_OnResponePlayerStrongholdSimpleMessage,
    METHOD_122_OnResponePlayerStrongholdNewWalfare,
    METHOD_123_OnResponePlayerStrongholdTimeReached,
    METHOD_124_OnResponePlayerStrongholdChanged,
    METHOD_125_OnResponePlayerFightHeroMessage,
    METHOD_126_OnResponePlayerOfflineMessage,
    METHOD_127_OnResponePlayerOfflinePersonalMessage,
    METHOD_128_OnResponePlayerChatBannedOk,
    METHOD_129_OnResponePlayerTeamFightRefreshOk,
    METHOD_130_PlayerResponeGodLargessGlod,
    METHOD_131_PlayerResponePlayerLeftHalfRewardCount,
    METHOD_132_PlayerResponeTotalGrowthPlanCount,
    METHOD_133_PlayerResponeTotalRechargeBuyCount,
    METHOD_134_OnResponePlayerQiYuTask,
    METHOD_135_OnResponePlayerRefreshQiYuTask,
    METHOD_136_OnResponePlayerDaTiResult,
    METHOD_137_OnResponePlayerGetWenQuXingInfo,
    METHOD_138_OnResponePlayerGetWenQuXingPrize,
    METHOD_139_OnNotifyWenQuXingAppear,
    METHOD_140_OnNotifyWenQuXingDisappear,
    METHOD_141_OnResponePlayerFinishQiYuTask,
    METHOD_142_OnResponePlayerQiYuGuidePrize,
    METHOD_143_OnResponePlayerQiYuNpcReward,
    METHOD_144_OnResponeWuDaoSiteChallenge,
    METHOD_145_OnResponeGiftRewardItemList,
    METHOD_146_OnResponeWudaoScreenReward,
    METHOD_147_NotifyPersonalMessage,
    METHOD_148_OnResponePlayerServerStartTime,
    METHOD_149_OnResponeChargeList,
    METHOD_150_OnResponePlayerRoundFightSelfMessage,
    METHOD_151_OnResponePlayerRoundFightResult,
    METHOD_152_OnResponePlayerRoundFightHeroList,
    METHOD_153_OnResponeActionHeader,
    METHOD_154_OnResponeActionConfig,
    METHOD_155_OnResponeTurnableConfig,
    METHOD_156_OnResponeTurnable,
    METHOD_157_OnResponeExchangeConfig,
    METHOD_158_OnResponeSingleChargeRewardConfig,
    METHOD_159_OnResponeDayConsumeRewardConfig,
    METHOD_160_OnResponeAccumulateActionConfig,
    METHOD_161_OnResponeLevelLimitChargeGiftConfig,
    METHOD_162_OnResponePlayerActivityRankData,
    METHOD_163_OnResponePlayerDoubleRewardData,
    METHOD_164_OnResponePlayerRechargeShopData,
    METHOD_165_OnResponePlayerActivityDailyRecharge,
    METHOD_166_OnResponePlayerRechargeFestivalData,
    METHOD_167_OnResWorldBossData,
    METHOD_168_OnResPkWorldBoss,
    METHOD_169_OnResPkWorldBossResult,
    METHOD_170_OnResWorldBossBuyCDTime,
    METHOD_171_NotifyWorldBossHarmMessage,
    METHOD_172_NotifyWBossExploitRankMessage,
    METHOD_173_NotifyWBossOnceMaxHarmRankMessage,
    METHOD_174_OnResWBossExploitRankList,
    METHOD_175_OnResWBossOnceMaxHarmRankList,
    METHOD_176_OnResponeWulinDetailID,
    METHOD_177_OnResponePlayerFindFaction,
    METHOD_178_OnResponePlayerFactionList,
    METHOD_179_OnResponePlayerFactionOfPlayerID,
    METHOD_180_OnResponePlayerFactionMemberList,
    METHOD_181_OnResponePlayerFactionApplyList,
    METHOD_182_OnResponePlayerFactionInviteList,
    METHOD_183_OnResponePlayerFactionTodayDonate,
    METHOD_184_OnResponePlayerFactionOk,
    METHOD_185_OnResponePlayerFactionAgreeOk,
    METHOD_186_OnResponePlayerFactionSpaceEnemies,
    METHOD_187_OnResponePlayerFactionSpaceRankList,
    METHOD_188_OnResponePlayerFactionContribution,
    METHOD_189_OnResponePlayerFactionFightError,
    METHOD_190_OnResponeExchangeHeroChipOk,
    METHOD_191_OnResponeHongbao,
    METHOD_192_OnResponeSwordFightHeroMessage,
    METHOD_193_OnResponeEnterSwordFightHero,
    METHOD_194_OnResponeSwordFightResult,
    METHOD_195_OnResponePlayerSwordFightHeroCountMax,
    METHOD_196_OnResponePlayerSwordFightReward,
    METHOD_197_OnResponeExecLuaScriptResult,
    METHOD_198_SendTalingData,
    METHOD_199_OnResponePlayerCornucopiaData,
    METHOD_200_OnResponePlayerCornucopiaMoney,
    METHOD_201_OnResponePlayerCornucopiaRankList
}

#region Share
/// <summary>
/// Explicit values 1 to 6; 0, the default, matches no member.
/// </summary>
public enum ShareConditionType 
{
    CONDITION_TYPE_DAILY_LOGIN = 1,                         // 每日分享
    CONDITION_TYPE_TEAM_LEVEL = 2,                          // 团队满级
    CONDITION_TYPE_EQUIP_FIVE = 3,                          // 装备成5级
    CONDITION_TYPE_EQUIP_SIX = 4,                           // 装备成6级
    CONDITION_TYPE_ARENA_RANK = 5,                          // 竞技场排行
    CONDITION_TYPE_CHAPTER_PASS = 6,                        // 通关
}
#endregion

#region ShopMgr
/// <summary>
/// The first ten members are implicit 0 to 9; no member uses 10 to 19.
/// </summary>
public enum ShopType
{
    MARKET_SHOP_TYPE_NORMAL,                         // 常规商城 
    MARKET_SHOP_TYPE_AREAN,                          // 竞技场商城
    MARKET_SHOP_TYPE_CRAFT,                          // 铸造商城
    MARKET_SHOP_TYPE_SWORD,                          // 剑会商城
    MARKET_SHOP_TYPE_WUDAO,                          // 悟道商城
    MARKET_SHOP_TYPE_HERO,                           // 侠客商城
    MARKET_SHOP_TYPE_BOSS,                           // 世界BOSS商城
    MARKET_SHOP_TYPE_FACTION_CASINO,                 // 帮战商城
    MARKET_SHOP_TYPE_FACTION_SHOP,                   // 兵事商城
    MARKET_SHOP_TYPE_ROUND_FIGHT,                    // 循环副本商城
    /// <summary>
    /// Numbering restarts at 20, so the RECHARGE members are 20 to 26: RECHARGE_6 is 21 and
    /// RECHARGE_648 is 26. The number in each name is not its value.
    /// </summary>
    MARKET_SHOP_TYPE_RECHARGE_0 = 20,                
    MARKET_SHOP_TYPE_RECHARGE_6,                      
    MARKET_SHOP_TYPE_RECHARGE_30,                    
    MARKET_SHOP_TYPE_RECHARGE_98,                     
    MARKET_SHOP_TYPE_RECHARGE_198,                    
    MARKET_SHOP_TYPE_RECHARGE_328, 
    MARKET_SHOP_TYPE_RECHARGE_648        
};
#endregion

#region StrongholdType
/// <summary>
/// STRONG_TYPE_NULL is 0 and STRONG_TYPE_MAX is 7, so the six members between them take 1 to 6.
/// </summary>
public enum StrongholdType                 // 据点类型
{
    STRONG_TYPE_NULL = 0,                           // NULL 必去活动所在位置
    STRONG_TYPE_GOLD,                               // 金钱
    STRONG_TYPE_ZHENQI,                             // 真气
    STRONG_TYPE_RANK_ITEM,							// 品阶道具
    STRONG_TYPE_GOUYU,                              // 勾玉
    STRONG_TYPE_STAR_ITEM,							// 升星道具
    STRONG_TYPE_WASH_ITEM,							// 洗髓道具
    STRONG_TYPE_MAX,                                // MAX 流放天涯
};
#endregion

#region StrongholdFight

/// <summary>
/// Implicit values: STRONG_FIGHT_HIGH is 0 through STRONG_FIGHT_LOW at 3.
/// </summary>
public enum StrongholdFightType
    {
        STRONG_FIGHT_HIGH,         //高级青龙山军
        STRONG_FIGHT_MIDDLE,       //中级清雷军寨
        STRONG_FIGHT_PRIMARY,      //初级斥候兵营
        STRONG_FIGHT_LOW,          //斥候营
};
    #endregion

#region WorldBoss
/// <summary>
/// ROBOT is 0, TEN_ROBOT 1 and PLAYER 2, and TOTAL, at 3, equals the number of members before it.
/// </summary>
public enum RobPlayerType
{
    ROB_PLAYER_TYPE_ROBOT = 0,              // 机器人
    ROB_PLAYER_TYPE_TEN_ROBOT,
    ROB_PLAYER_TYPE_PLAYER,                 // 玩家
    TOTAL
}
#endregion

#region PushTypeConstDefine
/// <summary>
/// Implicit values 0 to 5; PowerNormalPush is 0, and so the default.
/// </summary>
public enum PushType
{
    PowerNormalPush,
    ArenvPush,
    JudianProtectPush,
    FreeGetServant,
    JudianTimeFull,
    PowerFull,
};
#endregion

#region ServantMgr
//排序类型
public enum ServantSortEnum 
{
    /// <summary>
    /// ByLevel is 0, ByTalent 1 and ByPower 2, so an unset sort field means ByLevel.
    /// </summary>
    ByLevel,        //等级
    ByTalent,       //天赋
    ByPower,        //战力
};

/// <summary>
/// NONE is 0 and the default, then FOLLOW 1, DEAD 2, WAIT 3 and STANDBY 4.
/// </summary>
public enum ServantState
{
    NONE,
    FOLLOW,     // 随从
    DEAD,       // 死亡
    WAIT,       // 等待
    STANDBY,    // 备用状态（不跟随用户进入场景）
}

#endregion

#region BroadCastMgr
/// <summary>
/// NONE is 0, and the four drop kinds follow at 1 to 4.
/// </summary>
public enum PlayerDropItemType
{
    PLAYER_DROP_ITEM_TYPE_NONE = 0,
    PLAYER_DROP_ITEM_TYPE_FRIEND,
    PLAYER_DROP_ITEM_TYPE_HERO,
    PLAYER_DROP_ITEM_TYPE_EQUIP,
    PLAYER_DROP_ITEM_TYPE_MENTAL,
};

#endregion

public enum SystemIncreaseType
{
    /// <summary>
    /// Explicit 0; INCREASE_TYPE_CORNUCOPIA follows at 1.
    /// </summary>
    INCREASE_TYPE_GORW_PLAN = 0,
    INCREASE_TYPE_CORNUCOPIA
}
/// <summary>
/// Explicit values 1 to 8; 0 matches no member, so an unset field holds an unnamed value.
/// </summary>
public enum ShopConditionType
{
    SHOP_CONDITION_ARENA = 1,
    SHOP_CONDITION_CRAFT = 2,
    SHOP_CONDITION_STRONGHOLD = 3,
    SHOP_CONDITION_WORLD_BOSS = 4,
    SHOP_CONDITION_SERVANT = 5,
    SHOP_CONDITION_FACTION_SHOP = 6,
    SHOP_CONDITION_ROUND_GROUP = 7, 
    SHOP_CONDITION_PLAYER_LEVEL = 8,
}
#region CraftMgr
/// <summary>
/// Explicit values 0 to 12, with LIMIT_TYPE_NULL at 0 as the default; each ONE/TEN pair is
/// adjacent, 1 and 2 for battle space and 3 and 4 for big space.
/// </summary>
public enum SweepLimitType
{
    LIMIT_TYPE_NULL = 0,
    SWEEP_BATTLE_SPACE_ONE = 1,
    SWEEP_BATTLE_SPACE_TEN = 2,
    SWEEP_BATTLE_BIG_SPACE_ONE = 3,
    SWEEP_BATTLE_BIG_SPACE_TEN = 4,
    SWEEP_ELITE_SPACE = 5,
    SWEEP_ACTIVITY_SPACE = 6,
    SWEEP_STORE_SPACE = 7,
    SWEEP_ROUND_FIGHT_SPACE = 8,
    SWEEP_ARENA_SPACE = 9,
    SWEEP_WU_DAO_HUI_SPACE = 10,
    SWEEP_STRONG_HOLD_SPACE = 11,
    SWEEP_WORLD_BOSS = 12,
}
#endregion

#region Space Type
/// <summary>
/// Explicit values in steps of 50 or 100. Three members sit one above another: HANG_SPACE_SHOW 601
/// next to HANG_SPACE 600, FIGHT_HERO_SPACE 1301 next to FIGHT_NPC_SPACE 1300, and
/// FACTION_COPY_SPACE 1401 next to FIGHT_WORLD_SPACE 1400. Integer division by 100 maps 601 to 6,
/// just like 600.
/// </summary>
public enum SpaceType
{
    MAIN_SPACE = 0,
    GUIDE_SPACE = 50,
    BATTLE_SPACE = 100,
    ELITE_SPACE = 150,
    ARENA_SPACE = 200,
    ROB_SPACE = 300,
    ACTIVITY_SPACE = 400,
    CRAFT_SPACE = 500,
    HANG_SPACE = 600,
    HANG_SPACE_SHOW = 601,
    STORE_SPACE = 700,
    STRONG_HOLD_SPACE = 800,
    WU_DAO_HUI_SPACE = 900,
    DUAL_SPACE = 1000,
    JIANGHU_M_SPACE = 1100,
    ROUND_FIGHT_SPACE = 1200,
    FIGHT_NPC_SPACE = 1300,
    FIGHT_HERO_SPACE = 1301,
    FIGHT_WORLD_SPACE = 1400,
    FACTION_COPY_SPACE = 1401,
}
#endregion

#region DLG

// BoardEx
public enum RoleBoardCompoentType
{
    /// <summary>
    /// COMP_None is 0 and the default, and the rest count up through the group comments without
    /// gaps: COMP_Info is 1 to CoMP_MateLevelUP at 6, and COMP_UPGrade is 7 to COMP_MindPower at
    /// 12.
    /// </summary>
    COMP_None,

    //基本信息
    COMP_Info,
    COMP_Package,
    COMP_SKILL,
    COMP_ItemDetail,
    COMP_MateBaseInfo,
    CoMP_MateLevelUP,

    // 各系统
    COMP_UPGrade,
    COMP_EquipStrength,	// 武将强化
    COMP_Fate,
    COMP_Meridians,
    COMP_Artifact,
    COMP_MindPower,

}
#endregion

#region Arena

/// <summary>
/// 大地图主角状态枚举
/// </summary>
public enum SpaceEntityEvent
{
    /// <summary>
    /// SPACE_UPDATE is 0 and LEAVE_SPACE 1; TOTAL, at 2, equals the number of events before it.
    /// </summary>
    SPACE_UPDATE = 0,	// 更新大地图状态
    LEAVE_SPACE,				// 离开场景随从处理
    TOTAL,
}
#endregion

#region AIStateMachine
public enum StrKeyValueType
{
    /// <summary>
    /// Implicit values 0 to 7, from INT32 to STRING, so an unset field reads as INT32.
    /// </summary>
    INT32 = 0,
    INT64,
    FLOAT,
    BOOL,
    VECTOR2,
    VECTOR3,
    COLOR,
    STRING,
}
#endregion
