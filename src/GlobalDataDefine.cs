/*
 * Holds paired name tables for global variables, global events and MecanimaState entries, each an
 * enum or array matched by position to a string array. Every enum member takes its implicit value
 * from its position, so casting it to int indexes the matching array and yields the member's name
 * without its "VarName_" or "GlobalEvent_" prefix. AIEventIndicator repeats a run of
 * GlobalEventIndicator at the same numbers, so its values can index GlobalEventName too. The two
 * MecanimaState arrays are a separate pair with their own order, mapping a full state variable
 * name to its short form. Nothing in the class writes to any of these fields.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The class has no instance members; everything is nested enums and static readonly arrays. The
/// enums and arrays must stay in step: an entry added, removed or moved in one side without the
/// same change in the other shifts every later lookup by one and pairs members with the wrong
/// strings.
/// </summary>
public class GlobalDataDefine
{

    /// <summary>
    /// Members carry no explicit values, so they run from 0 to 223, 224 in all, and GlobalVarsName
    /// has one string per member at the same index. Example: VarName_MecanimaState_Skill01 sits at
    /// position 92, and GlobalVarsName[92] is "MecanimaState_Skill01". Values beyond 223 have no
    /// string, and indexing the array with one throws IndexOutOfRangeException.
    /// </summary>
    public enum GlobalVarsNameIndicator
    {
        /// <summary>
        /// Value 0, so it pairs with GlobalVarsName[0], "AutoSkillErrorWaitTimeLenght"; the
        /// spelling of the string matches the member name, so keep both as written when looking
        /// them up.
        /// </summary>
        VarName_AutoSkillErrorWaitTimeLenght,//自动技能施放错误之后等待的时间
        VarName_DamonstraTimeLenght,//魔王表演的时间
        VarName_ManualAutoGetTargetTiemLenght,//手动控制施放技能自动目标选择时间
        VarName_MecanimaState_NormalizedTime,//受击客户端表现的过度时间
        /// <summary>
        /// Value 4. This member has a string in GlobalVarsName but no entry in
        /// GlobalMecanimaStateVarsName or GlobalMecanimaStateVarsValue, which jump from
        /// NormalizedTime straight to TransitionDuration.
        /// </summary>
        VarName_MecanimaState_PlayTimeStart,
        VarName_MecanimaState_TransitionDuration,//击倒客户端表现的过度时间
        VarName_MovePathNodeDeltaDistance,//移动增量
        VarName_NPC_Idle_Smooth_Look_Speed,//NPC站立看向动作插值的速度
        VarName_NPC_Idle_Switch_TimeLength,//NPC站立看向动作时间长度
        VarName_NPC_Idle_Switch_TimeMax,
        VarName_NPC_Idle_Switch_TimeMin,
        VarName_NPC_Idle_Switch_TimeRange,
        VarName_SkillAutoNormalTimeDelta,//技能自动施放间隔时间
        /// <summary>
        /// The ACTIONTYPE run takes values 13 to 19 and is in alphabetical order, not in any order
        /// of meaning, so COMMON is 13 and UNKNOWN is 19; code that compares these values by size
        /// gets alphabetical order.
        /// </summary>
        VarName_ACTIONTYPE_COMMON,//动作显示类型
        VarName_ACTIONTYPE_HEAVYHIT,//动作显示类型
        VarName_ACTIONTYPE_HIT,//动作显示类型
        VarName_ACTIONTYPE_PUSH,//动作显示类型
        VarName_ACTIONTYPE_SKILL,//动作显示类型
        VarName_ACTIONTYPE_STATE,//动作显示类型
        VarName_ACTIONTYPE_UNKNOWN,//动作显示类型
        /// <summary>
        /// The AI_MAINSTATE run takes values 20 to 28, followed by AI_WAITSTATE at 29 to 31. These
        /// are variable names only; they do not share numbers with AIEventIndicator, whose values
        /// start at 67 and belong to the event table.
        /// </summary>
        VarName_AI_MAINSTATE_EXCEPTION,//AI的主状态
        VarName_AI_MAINSTATE_INIT,//AI的主状态
        VarName_AI_MAINSTATE_MOVE,//AI的主状态
        VarName_AI_MAINSTATE_MOVESKILL,//AI的主状态
        VarName_AI_MAINSTATE_REACH,//AI的主状态
        VarName_AI_MAINSTATE_READYMOVE,//AI的主状态
        VarName_AI_MAINSTATE_SKILL,//AI的主状态
        VarName_AI_MAINSTATE_STBY,//AI的主状态
        VarName_AI_MAINSTATE_UNKOWN,//AI的主状态
        VarName_AI_WAITSTATE_EXECMOVE,//AI的等待状态
        VarName_AI_WAITSTATE_EXECMOVESKILL,//AI的等待状态
        VarName_AI_WAITSTATE_EXECSKILL,//AI的等待状态
        /// <summary>
        /// BUFFEXITTYPE takes 32 to 34, CHALLENGEMODE 35 to 36 and CHALLENGESELLTEMODE 37 to 45;
        /// each name string repeats these member spellings exactly.
        /// </summary>
        VarName_BUFFEXITTYPE_BREAKOUT,//Buff退出的类型
        VarName_BUFFEXITTYPE_NORMAL,//Buff退出的类型
        VarName_BUFFEXITTYPE_RELEASEBUFFER,//Buff退出的类型
        VarName_CHALLENGEMODE_NORMAL,//挑战环境的类型（战场）
        VarName_CHALLENGEMODE_TOWER,//挑战环境的类型（战场）
        VarName_CHALLENGESELLTEMODE_ACTIVITY_FAIL,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_ACTIVITY_VICTORY,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_AREANA_FAIL,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_AREANA_VICTORY,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_NORMAL_FAIL,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_NORMAL_VICTORY,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_TOWER_FAIL,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_TOWER_LEVEL,//战报模式（战场）
        VarName_CHALLENGESELLTEMODE_TOWER_VICTORY,//战报模式（战场）
        VarName_DefaultSkillEffectTimeLenght_SkillAliveTime,//技能特效存在的默认时间
        /// <summary>
        /// Value 47, so GlobalVarsName[47] is "EmptySkillID".
        /// </summary>
        VarName_EmptySkillID,//空技能编号
        /// <summary>
        /// Values 48 and 49 for the player HP and MP names; HIT_RET follows at 50 to 53.
        /// </summary>
        VarName_Global_Player_HP,
        VarName_Global_Player_MP,
        VarName_HIT_RET_CRITICAL,//伤害类型
        VarName_HIT_RET_IMMUNE,//伤害类型
        VarName_HIT_RET_MISS,//伤害类型
        VarName_HIT_RET_NULL,//伤害类型
        /// <summary>
        /// Value 54. MecanimaStateIndicator_Dead, _Default and _Paralysis follow at 55 to 57, then
        /// MonsterType at 58 to 66 and SkillExportType at 67 to 69.
        /// </summary>
        VarName_MecanimaLayer_Base,//动作所在的层级
        VarName_MecanimaStateIndicator_Dead,//Idle的姿势索引
        VarName_MecanimaStateIndicator_Default,//Idle的姿势索引
        VarName_MecanimaStateIndicator_Paralysis,//Idle的姿势索引
        VarName_MonsterType_Boss,//怪物类型
        VarName_MonsterType_Elite,//怪物类型
        VarName_MonsterType_GuardNPC,//怪物类型
        VarName_MonsterType_Hero,//怪物类型
        VarName_MonsterType_MainCityNPC,//怪物类型
        VarName_MonsterType_Normal,//怪物类型
        VarName_MonsterType_Resource,//怪物类型
        VarName_MonsterType_Summon,//怪物类型
        VarName_MonsterType_Unknown,//怪物类型
        VarName_SkillExportType_Type1,//输出类型
        VarName_SkillExportType_Type2,//输出类型
        VarName_SkillExportType_Type3,//输出类型
        /// <summary>
        /// Value 70. From here the alphabetical run of the earlier groups ends, so a new name
        /// cannot be placed by sort order alone; it must go at the same index in GlobalVarsName as
        /// in this enum.
        /// </summary>
        VarName_Global_Player_CharacterID,//玩家自身的角色编号
        /// <summary>
        /// Value 71, the last member before the MecanimaState block that
        /// GlobalMecanimaStateVarsName mirrors.
        /// </summary>
        VarName_MecanimaStateIndicator_Name,//动作的名字索引，是对应到具体的动作的值
        /// <summary>
        /// Value 72. From this member through VarName_MecanimaState_Walk (197), each name also
        /// appears in GlobalMecanimaStateVarsName at an index 70 lower: HeavyHitDead is at 2 there,
        /// Walk at 127. The two members before this block, NormalizedTime (3) and
        /// TransitionDuration (5), instead sit at 0 and 1 in that array, so the offset rule holds
        /// only from here on.
        /// </summary>
        VarName_MecanimaState_HeavyHitDead,//重击致命时的动作客户端表现
        VarName_MecanimaState_HitDown,//击倒时的动作客户端表现
        VarName_MecanimaState_HitDownHit,//击倒而没死亡的此次击倒之后的动作客户端表现
        VarName_MecanimaState_HitDownIdle,//击倒而没死亡的此次击倒之后的待机动作客户端表现
        VarName_MecanimaState_HitDownKnock,//击倒而没死亡后起立的动作客户端表现
        /// <summary>
        /// Hit_1 to Hit_4 take values 77 to 80, which are 7 to 10 in the MecanimaState arrays.
        /// </summary>
        VarName_MecanimaState_Hit_1,//受击客户端表现
        VarName_MecanimaState_Hit_2,//受击客户端表现
        VarName_MecanimaState_Hit_3,//受击客户端表现
        VarName_MecanimaState_Hit_4,//受击客户端表现
        /// <summary>
        /// Value 81; Idle is index 11 in GlobalMecanimaStateVarsName and maps to "Idle" in
        /// GlobalMecanimaStateVarsValue.
        /// </summary>
        VarName_MecanimaState_Idle,//待机姿势客户端表现
        VarName_MecanimaState_IdlePose,//待机姿势的待机时间客户端表现
        VarName_MecanimaState_Jump,//跳跃动作的客户端表现
        VarName_MecanimaState_Knock,//被击飞时空中的动作表现
        VarName_MecanimaState_KnockDown,//被击飞后落下时的动作表现
        VarName_MecanimaState_KnockHit,//被击落受击客户端表现
        VarName_MecanimaState_KnockStand,//被击落时落地后起立表现
        VarName_MecanimaState_Revival,//复活动作的客户端表现
        VarName_MecanimaState_Roll,//翻滚动作的客户端表现
        VarName_MecanimaState_Run,//跑步姿势客户端表现
        VarName_MecanimaState_Show,//出现动作客户端表现
        /// <summary>
        /// Skill01 to Skill50 take values 92 to 141, so SkillN has value 91 + N. Example: Skill07
        /// is 98, GlobalVarsName[98] is "MecanimaState_Skill07", and in the MecanimaState arrays it
        /// is index 28, paired with "Skill07".
        /// </summary>
        VarName_MecanimaState_Skill01,//技能施放动作客户端表现
        VarName_MecanimaState_Skill02,//技能施放动作客户端表现
        VarName_MecanimaState_Skill03,//技能施放动作客户端表现
        VarName_MecanimaState_Skill04,//技能施放动作客户端表现
        VarName_MecanimaState_Skill05,//技能施放动作客户端表现
        VarName_MecanimaState_Skill06,//技能施放动作客户端表现
        VarName_MecanimaState_Skill07,//技能施放动作客户端表现
        VarName_MecanimaState_Skill08,//技能施放动作客户端表现
        VarName_MecanimaState_Skill09,//技能施放动作客户端表现
        VarName_MecanimaState_Skill10,//技能施放动作客户端表现
        VarName_MecanimaState_Skill11,//技能施放动作客户端表现
        VarName_MecanimaState_Skill12,//技能施放动作客户端表现
        VarName_MecanimaState_Skill13,//技能施放动作客户端表现
        VarName_MecanimaState_Skill14,//技能施放动作客户端表现
        VarName_MecanimaState_Skill15,//技能施放动作客户端表现
        VarName_MecanimaState_Skill16,//技能施放动作客户端表现
        VarName_MecanimaState_Skill17,//技能施放动作客户端表现
        VarName_MecanimaState_Skill18,//技能施放动作客户端表现
        VarName_MecanimaState_Skill19,//技能施放动作客户端表现
        VarName_MecanimaState_Skill20,//技能施放动作客户端表现
        VarName_MecanimaState_Skill21,//技能施放动作客户端表现
        VarName_MecanimaState_Skill22,//技能施放动作客户端表现
        VarName_MecanimaState_Skill23,//技能施放动作客户端表现
        VarName_MecanimaState_Skill24,//技能施放动作客户端表现
        VarName_MecanimaState_Skill25,//技能施放动作客户端表现
        VarName_MecanimaState_Skill26,//技能施放动作客户端表现
        VarName_MecanimaState_Skill27,//技能施放动作客户端表现
        VarName_MecanimaState_Skill28,//技能施放动作客户端表现
        VarName_MecanimaState_Skill29,//技能施放动作客户端表现
        VarName_MecanimaState_Skill30,//技能施放动作客户端表现
        VarName_MecanimaState_Skill31,//技能施放动作客户端表现
        VarName_MecanimaState_Skill32,//技能施放动作客户端表现
        VarName_MecanimaState_Skill33,//技能施放动作客户端表现
        VarName_MecanimaState_Skill34,//技能施放动作客户端表现
        VarName_MecanimaState_Skill35,//技能施放动作客户端表现
        VarName_MecanimaState_Skill36,//技能施放动作客户端表现
        VarName_MecanimaState_Skill37,//技能施放动作客户端表现
        VarName_MecanimaState_Skill38,//技能施放动作客户端表现
        VarName_MecanimaState_Skill39,//技能施放动作客户端表现
        VarName_MecanimaState_Skill40,//技能施放动作客户端表现
        VarName_MecanimaState_Skill41,//技能施放动作客户端表现
        VarName_MecanimaState_Skill42,//技能施放动作客户端表现
        VarName_MecanimaState_Skill43,//技能施放动作客户端表现
        VarName_MecanimaState_Skill44,//技能施放动作客户端表现
        VarName_MecanimaState_Skill45,//技能施放动作客户端表现
        VarName_MecanimaState_Skill46,//技能施放动作客户端表现
        VarName_MecanimaState_Skill47,//技能施放动作客户端表现
        VarName_MecanimaState_Skill48,//技能施放动作客户端表现
        VarName_MecanimaState_Skill49,//技能施放动作客户端表现
        VarName_MecanimaState_Skill50,//技能施放动作客户端表现
        /// <summary>
        /// SpecialSkill01 to SpecialSkill50 take values 142 to 191, so SpecialSkillN has value 141
        /// + N; SpecialSkill01 is index 72 in the MecanimaState arrays.
        /// </summary>
        VarName_MecanimaState_SpecialSkill01,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill02,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill03,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill04,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill05,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill06,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill07,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill08,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill09,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill10,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill11,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill12,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill13,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill14,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill15,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill16,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill17,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill18,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill19,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill20,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill21,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill22,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill23,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill24,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill25,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill26,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill27,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill28,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill29,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill30,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill31,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill32,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill33,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill34,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill35,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill36,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill37,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill38,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill39,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill40,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill41,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill42,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill43,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill44,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill45,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill46,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill47,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill48,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill49,//技能特殊施放动作客户端表现
        VarName_MecanimaState_SpecialSkill50,//技能特殊施放动作客户端表现
        /// <summary>
        /// StandardDead to Walk take values 192 to 197, the last six MecanimaState names, which are
        /// 122 to 127 in the MecanimaState arrays.
        /// </summary>
        VarName_MecanimaState_StandardDead,//死亡动作客户端表现
        VarName_MecanimaState_Stun,//昏倒动作客户端表现
        VarName_MecanimaState_ToMap,//拖地动作客户端表现
        VarName_MecanimaState_Victory,//胜利姿势客户端表现
        VarName_MecanimaState_VictoryEnd,//胜利动作之后的姿势客户端表现
        VarName_MecanimaState_Walk,//行走动作客户端表现
        /// <summary>
        /// The NAVBLOCK_SPACE run takes values 198 to 217 in text sort order (0, 1, 10 to 19, then
        /// 2 to 9), so the number in a member's name cannot be added to NAVBLOCK_SPACE_0 to reach
        /// it. Example: NAVBLOCK_SPACE_10 is 200, not 208.
        /// </summary>
        VarName_NAVBLOCK_SPACE_0,//导航的area编号
        VarName_NAVBLOCK_SPACE_1,//导航的area编号
        VarName_NAVBLOCK_SPACE_10,//导航的area编号
        VarName_NAVBLOCK_SPACE_11,//导航的area编号
        VarName_NAVBLOCK_SPACE_12,//导航的area编号
        VarName_NAVBLOCK_SPACE_13,//导航的area编号
        VarName_NAVBLOCK_SPACE_14,//导航的area编号
        VarName_NAVBLOCK_SPACE_15,//导航的area编号
        VarName_NAVBLOCK_SPACE_16,//导航的area编号
        VarName_NAVBLOCK_SPACE_17,//导航的area编号
        VarName_NAVBLOCK_SPACE_18,//导航的area编号
        VarName_NAVBLOCK_SPACE_19,//导航的area编号
        /// <summary>
        /// NAVBLOCK_SPACE_2 is 210, right after NAVBLOCK_SPACE_19 at 209; NAVBLOCK_SPACE_9 ends the
        /// run at 217.
        /// </summary>
        VarName_NAVBLOCK_SPACE_2,//导航的area编号
        VarName_NAVBLOCK_SPACE_3,//导航的area编号
        VarName_NAVBLOCK_SPACE_4,//导航的area编号
        VarName_NAVBLOCK_SPACE_5,//导航的area编号
        VarName_NAVBLOCK_SPACE_6,//导航的area编号
        VarName_NAVBLOCK_SPACE_7,//导航的area编号
        VarName_NAVBLOCK_SPACE_8,//导航的area编号
        VarName_NAVBLOCK_SPACE_9,//导航的area编号
        /// <summary>
        /// The last six members take values 218 to 223; World_UP is 223, the final index of
        /// GlobalVarsName, which has 224 entries.
        /// </summary>
        VarName_Global_Player_LogicPosition,
        VarName_Global_Player_UnityHitPosition,
        VarName_Global_Player_UnityPosition,
        VarName_Global_SkillPos,
        VarName_Player_Position,
        VarName_World_UP,
    }

    /// <summary>
    /// Members run from 0 to 135, 136 in all, and GlobalEventName holds one string per member at
    /// the same index, each the member name without "GlobalEvent_". Several pairs look alike but
    /// are separate entries with separate strings, such as Skill_Shoot_Event (4) and
    /// SkillEvent_Skill_Shoot (18), or SkillEvent_HitTarget_ConfirmSkillExport (90) and
    /// SkillEvent_SkillEvent_HitTarget_ConfirmSkillExport (128).
    /// </summary>
    public enum GlobalEventIndicator
    {
        /// <summary>
        /// Value 0, so GlobalEventName[0] is "MoveToTarget_Event".
        /// </summary>
        GlobalEvent_MoveToTarget_Event,
        GlobalEvent_SprintDirect_Event,
        GlobalEvent_NormalAttack_Event,
        GlobalEvent_NormalAttack_Stop_Event,
        GlobalEvent_Skill_Shoot_Event,
        GlobalEvent_SkillEvent_BeHitDown,
        GlobalEvent_SkillEvent_AttackerIsDead,
        GlobalEvent_SkillEvent_BeHited,
        GlobalEvent_SkillEvent_HitTarget,
        GlobalEvent_SkillEvent_Player_SelectAttackableTarget,
        GlobalEvent_SkillEvent_Player_SelectGround,
        GlobalEvent_SkillEvent_SkillAction_Start,
        GlobalEvent_SkillEvent_SkillAction_Stop,
        GlobalEvent_SkillEvent_SkillDamage_Start,
        GlobalEvent_SkillEvent_SkillDamage_Stop,
        GlobalEvent_SkillEvent_Skill_Finished,
        GlobalEvent_SkillEvent_Skill_Fired,
        GlobalEvent_SkillEvent_Skill_MP_Exhausted,
        GlobalEvent_SkillEvent_Skill_Shoot,
        GlobalEvent_SkillEvent_Skill_Timer,
        GlobalEvent_SkillEvent_TargetIsDead,
        GlobalEvent_SkillEvent_Character_FiredSkill,
        GlobalEvent_SkillEvent_Skill_Need_LockTarget,
        GlobalEvent_SkillEvent_Skill_Release_Attacker,
        GlobalEvent_SkillEvent_Skill_Fired_Direct,
        GlobalEvent_SkillEvent_Skill_Has_Error,
        GlobalEvent_SkillEvent_Skill_TimerEvent_IntPar,
        GlobalEvent_SkillEvent_Skill_TimerEvent_StringPar,
        GlobalEvent_SkillEvent_Skill_Destoryed,
        GlobalEvent_Player_Command_Dead_Event,
        GlobalEvent_Player_Command_Revive_Event,
        /// <summary>
        /// Value 31, pairing with "Skill_ActionCheck_Event"; the similar
        /// SkillEvent_SkillEvent_ActionCheck further down is value 53 with its own string.
        /// </summary>
        GlobalEvent_Skill_ActionCheck_Event,
        GlobalEvent_Character_Command_HitDown_Event,
        /// <summary>
        /// Value 33. The NPC_Command_Hited_Event member further down is a different entry at 42.
        /// </summary>
        GlobalEvent_Character_Command_Hited_Event,
        GlobalEvent_Character_Command_Push_Event,
        GlobalEvent_Character_Command_PushAction_Finished_Event,
        GlobalEvent_NPC_Command_Demonstra_Event,
        GlobalEvent_NPC_Command_Dead_Event,
        GlobalEvent_NPC_Command_Direct_Attack_Event,
        GlobalEvent_NPC_Command_Look_Attackt_Event,
        GlobalEvent_NPC_Command_MoveTo_Event,
        GlobalEvent_NPC_Command_RotateTo_Event,
        GlobalEvent_NPC_Command_Hited_Event,
        GlobalEvent_NPC_Command_LookTo_Event,
        GlobalEvent_NPC_Command_LookToFinished_Event,
        GlobalEvent_NPC_Command_SwitchSmoothLookIdle,
        GlobalEvent_BuffEvent_Buff_Start,
        GlobalEvent_BuffEvent_Buff_Finished,
        GlobalEvent_SkillEvent_SkillToFriend_Hited,
        GlobalEvent_BuffEvent_OwnedSkill_Finished,
        GlobalEvent_BuffEvent_Release_Buffer,
        GlobalEvent_HasNextMovePath_Event,
        GlobalEvent_HasNoNextMovePath_Event,
        GlobalEvent_SkillEvent_SkillEvent_ActionCheck,
        GlobalEvent_Character_Command_HitDownAndDead_Event,
        GlobalEvent_NPC_Command_HitDown_Event,
        GlobalEvent_CharacterNeedSyncPosition_Event,
        GlobalEvent_CharacterNotNeedSyncPosition_Event,
        GlobalEvent_Player_Command_MoveToNPC_Event,
        GlobalEvent_Player_Command_MoveToNextArea_Event,
        GlobalEvent_Character_Command_HitJump_Event,
        GlobalEvent_SkillEvent_NoneTargetHited,
        GlobalEvent_BuffEvent_Character_HitedBuff,
        GlobalEvent_Character_Command_StopAction_Event,
        GlobalEvent_SkillTemplateIDError_Event,
        GlobalEvent_BuffEvent_Buff_Has_Error,
        GlobalEvent_Character_Command_PlaySpecialAction_Event,
        /// <summary>
        /// The twelve AIEvent members take values 67 to 78 here, and AIEventIndicator repeats them
        /// in this order from 67. If any member above this line is added or removed, these values
        /// shift and AIEventIndicator no longer lines up with them or with GlobalEventName.
        /// </summary>
        GlobalEvent_AIEvent_STBY_Launch,
        GlobalEvent_AIEvent_MOVE_Launch,
        GlobalEvent_AIEvent_EXCEPTION_Launch,
        GlobalEvent_AIEvent_MOVESKILL_Launch,
        GlobalEvent_AIEvent_MOVE_TIMER,
        GlobalEvent_AIEvent_REACH_Launch,
        GlobalEvent_AIEvent_SKILL_Launch,
        GlobalEvent_AIEvent_STBY_TIMER,
        GlobalEvent_AIEvent_LOCALPLAYER_HITED,
        GlobalEvent_AIEvent_HOST_HITED,
        GlobalEvent_AIEvent_FRIEND_HITED,
        /// <summary>
        /// Value 78, the last of the AIEvent run; AIEventIndicator.AIEvent_INIT_Launch is also 78.
        /// </summary>
        GlobalEvent_AIEvent_INIT_Launch,
        GlobalEvent_Character_Command_TerminateMove_Event,
        GlobalEvent_CharacterIsPlayHitAction_Event,
        GlobalEvent_CharacterIsPlayNormalAction_Event,
        GlobalEvent_CharacterIsPlayHeavyHitAction_Event,
        GlobalEvent_ActionSequenceFinished_Event,
        GlobalEvent_ValidAutoSkill_Event,
        GlobalEvent_InvalidAutoSkill_Event,
        GlobalEvent_SkillEvent_OwnedBuff_Finished,
        GlobalEvent_MoveActionFinished_Event,
        GlobalEvent_Manual_Command_MoveTo_Event,
        GlobalEvent_Manual_Command_FireSkill_Event,
        GlobalEvent_SkillEvent_HitTarget_ConfirmSkillExport,
        GlobalEvent_SkillEvent_SkillToFriend_Hited_ConfirmSkillExport,
        GlobalEvent_Character_Command_PushActionIsEnd_Event,
        GlobalEvent_SkillEvent_SkillChantIsEnd,
        GlobalEvent_SkillEvent_SkillLeadingIsEnd,
        GlobalEvent_Character_TouchedBlock_Event,
        GlobalEvent_NPC_Command_LookAt_Attack_Event,
        GlobalEvent_Character_Command_DirectSyncPosition_Event,
        /// <summary>
        /// Value 98; the four LevelEvent members here take 98 to 101 and pair with strings such as
        /// "LevelEvent_LevelStart" at index 98.
        /// </summary>
        GlobalEvent_LevelEvent_LevelStart,
        GlobalEvent_LevelEvent_MovieIsFinished,
        GlobalEvent_LevelEvent_EnemyGroupIsCleaned,
        GlobalEvent_LevelEvent_PlayerReachLevelPoint,
        GlobalEvent_BuffEvent_Buff_ReStart,
        GlobalEvent_Character_Command_HeavyHit_Event,
        GlobalEvent_Character_Command_IdleHited_Event,
        GlobalEvent_MoveEvent_HasObstacleFarward,
        GlobalEvent_BuffEvent_ReControl_Character,
        GlobalEvent_BuffEvent_Character_ControlBuff_ContinueExec,
        GlobalEvent_CameraEvent_Shake_Mode_6,
        GlobalEvent_SkillEvent_Action_CommonEvent01,
        GlobalEvent_SkillEvent_Action_CommonEvent02,
        GlobalEvent_SkillEvent_Action_CommonEvent03,
        GlobalEvent_SkillEvent_Action_CommonEvent04,
        GlobalEvent_SkillEvent_Action_CommonEvent05,
        GlobalEvent_SkillEvent_Action_CommonEvent06,
        GlobalEvent_SkillEvent_Action_CommonEvent07,
        GlobalEvent_SkillEvent_Action_CommonEvent08,
        GlobalEvent_SkillEvent_Action_CommonEvent09,
        GlobalEvent_BuffEvent_Character_ControlBuff_NoRemainBuff,
        GlobalEvent_ActionEvent_HeayHitAction_Stop,
        GlobalEvent_Character_Command_StartFreeManualMove_Event,
        GlobalEvent_Character_Command_StopFreeManualMove_Event,
        /// <summary>
        /// Value 122, pairing with the string "1"; GlobalEvent_2 is 123. The digit in the name is
        /// not the value, and GlobalEvent_3 and GlobalEvent_4 sit later at 126 and 127, after two
        /// named members.
        /// </summary>
        GlobalEvent_1,
        GlobalEvent_2,
        GlobalEvent_Hay_Skill_Begin,
        GlobalEvent_NPC_Command_StopAllToIdle,
        /// <summary>
        /// Value 126, pairing with the string "3".
        /// </summary>
        GlobalEvent_3,
        GlobalEvent_4,
        GlobalEvent_SkillEvent_SkillEvent_HitTarget_ConfirmSkillExport,
        GlobalEvent_LevelEvent_ArrivalBattleArea,
        GlobalEvent_LevelEvent_NavTriggerIsFired,
        GlobalEvent_LevelEvent_GuideTouchEvent,
        /// <summary>
        /// Value 132, pairing with the string "Gol123456789" at the same index.
        /// </summary>
        GlobalEvent_Gol123456789,
        GlobalEvent_SkillEvent_SkillLevelTwoStart,
        GlobalEvent_SkillEvent_SkillLevelTwoEnd,
        /// <summary>
        /// Value 135, the last member; GlobalEventName has 136 strings, so this is its final index.
        /// </summary>
        GlobalEvent_SkillEvent_SkillPosEvent,
    }

    /// <summary>
    /// Entry i is the name of the GlobalVarsNameIndicator member with value i, minus "VarName_". A
    /// new name must be inserted here and in the enum at the same position, or every later member
    /// pairs with the wrong string.
    /// </summary>
    public static readonly string[] GlobalVarsName = {
         "AutoSkillErrorWaitTimeLenght",
         "DamonstraTimeLenght",
         "ManualAutoGetTargetTiemLenght",
         "MecanimaState_NormalizedTime",
         "MecanimaState_PlayTimeStart",
         "MecanimaState_TransitionDuration",
         "MovePathNodeDeltaDistance",
         "NPC_Idle_Smooth_Look_Speed",
         "NPC_Idle_Switch_TimeLength",
         "NPC_Idle_Switch_TimeMax",
         "NPC_Idle_Switch_TimeMin",
         "NPC_Idle_Switch_TimeRange",
         "SkillAutoNormalTimeDelta",
         "ACTIONTYPE_COMMON",
         "ACTIONTYPE_HEAVYHIT",
         "ACTIONTYPE_HIT",
         "ACTIONTYPE_PUSH",
         "ACTIONTYPE_SKILL",
         "ACTIONTYPE_STATE",
         "ACTIONTYPE_UNKNOWN",
         "AI_MAINSTATE_EXCEPTION",
         "AI_MAINSTATE_INIT",
         "AI_MAINSTATE_MOVE",
         "AI_MAINSTATE_MOVESKILL",
         "AI_MAINSTATE_REACH",
         "AI_MAINSTATE_READYMOVE",
         "AI_MAINSTATE_SKILL",
         "AI_MAINSTATE_STBY",
         "AI_MAINSTATE_UNKOWN",
         "AI_WAITSTATE_EXECMOVE",
         "AI_WAITSTATE_EXECMOVESKILL",
         "AI_WAITSTATE_EXECSKILL",
         "BUFFEXITTYPE_BREAKOUT",
         "BUFFEXITTYPE_NORMAL",
         "BUFFEXITTYPE_RELEASEBUFFER",
         "CHALLENGEMODE_NORMAL",
         "CHALLENGEMODE_TOWER",
         "CHALLENGESELLTEMODE_ACTIVITY_FAIL",
         "CHALLENGESELLTEMODE_ACTIVITY_VICTORY",
         "CHALLENGESELLTEMODE_AREANA_FAIL",
         "CHALLENGESELLTEMODE_AREANA_VICTORY",
         "CHALLENGESELLTEMODE_NORMAL_FAIL",
         "CHALLENGESELLTEMODE_NORMAL_VICTORY",
         "CHALLENGESELLTEMODE_TOWER_FAIL",
         "CHALLENGESELLTEMODE_TOWER_LEVEL",
         "CHALLENGESELLTEMODE_TOWER_VICTORY",
         "DefaultSkillEffectTimeLenght_SkillAliveTime",
         "EmptySkillID",
         "Global_Player_HP",
         "Global_Player_MP",
         "HIT_RET_CRITICAL",
         "HIT_RET_IMMUNE",
         "HIT_RET_MISS",
         "HIT_RET_NULL",
         "MecanimaLayer_Base",
         "MecanimaStateIndicator_Dead",
         "MecanimaStateIndicator_Default",
         "MecanimaStateIndicator_Paralysis",
         "MonsterType_Boss",
         "MonsterType_Elite",
         "MonsterType_GuardNPC",
         "MonsterType_Hero",
         "MonsterType_MainCityNPC",
         "MonsterType_Normal",
         "MonsterType_Resource",
         "MonsterType_Summon",
         "MonsterType_Unknown",
         "SkillExportType_Type1",
         "SkillExportType_Type2",
         "SkillExportType_Type3",
         "Global_Player_CharacterID",
         "MecanimaStateIndicator_Name",
         "MecanimaState_HeavyHitDead",
         "MecanimaState_HitDown",
         "MecanimaState_HitDownHit",
         "MecanimaState_HitDownIdle",
         "MecanimaState_HitDownKnock",
         "MecanimaState_Hit_1",
         "MecanimaState_Hit_2",
         "MecanimaState_Hit_3",
         "MecanimaState_Hit_4",
         "MecanimaState_Idle",
         "MecanimaState_IdlePose",
         "MecanimaState_Jump",
         "MecanimaState_Knock",
         "MecanimaState_KnockDown",
         "MecanimaState_KnockHit",
         "MecanimaState_KnockStand",
         "MecanimaState_Revival",
         "MecanimaState_Roll",
         "MecanimaState_Run",
         "MecanimaState_Show",
         "MecanimaState_Skill01",
         "MecanimaState_Skill02",
         "MecanimaState_Skill03",
         "MecanimaState_Skill04",
         "MecanimaState_Skill05",
         "MecanimaState_Skill06",
         "MecanimaState_Skill07",
         "MecanimaState_Skill08",
         "MecanimaState_Skill09",
         "MecanimaState_Skill10",
         "MecanimaState_Skill11",
         "MecanimaState_Skill12",
         "MecanimaState_Skill13",
         "MecanimaState_Skill14",
         "MecanimaState_Skill15",
         "MecanimaState_Skill16",
         "MecanimaState_Skill17",
         "MecanimaState_Skill18",
         "MecanimaState_Skill19",
         "MecanimaState_Skill20",
         "MecanimaState_Skill21",
         "MecanimaState_Skill22",
         "MecanimaState_Skill23",
         "MecanimaState_Skill24",
         "MecanimaState_Skill25",
         "MecanimaState_Skill26",
         "MecanimaState_Skill27",
         "MecanimaState_Skill28",
         "MecanimaState_Skill29",
         "MecanimaState_Skill30",
         "MecanimaState_Skill31",
         "MecanimaState_Skill32",
         "MecanimaState_Skill33",
         "MecanimaState_Skill34",
         "MecanimaState_Skill35",
         "MecanimaState_Skill36",
         "MecanimaState_Skill37",
         "MecanimaState_Skill38",
         "MecanimaState_Skill39",
         "MecanimaState_Skill40",
         "MecanimaState_Skill41",
         "MecanimaState_Skill42",
         "MecanimaState_Skill43",
         "MecanimaState_Skill44",
         "MecanimaState_Skill45",
         "MecanimaState_Skill46",
         "MecanimaState_Skill47",
         "MecanimaState_Skill48",
         "MecanimaState_Skill49",
         "MecanimaState_Skill50",
         "MecanimaState_SpecialSkill01",
         "MecanimaState_SpecialSkill02",
         "MecanimaState_SpecialSkill03",
         "MecanimaState_SpecialSkill04",
         "MecanimaState_SpecialSkill05",
         "MecanimaState_SpecialSkill06",
         "MecanimaState_SpecialSkill07",
         "MecanimaState_SpecialSkill08",
         "MecanimaState_SpecialSkill09",
         "MecanimaState_SpecialSkill10",
         "MecanimaState_SpecialSkill11",
         "MecanimaState_SpecialSkill12",
         "MecanimaState_SpecialSkill13",
         "MecanimaState_SpecialSkill14",
         "MecanimaState_SpecialSkill15",
         "MecanimaState_SpecialSkill16",
         "MecanimaState_SpecialSkill17",
         "MecanimaState_SpecialSkill18",
         "MecanimaState_SpecialSkill19",
         "MecanimaState_SpecialSkill20",
         "MecanimaState_SpecialSkill21",
         "MecanimaState_SpecialSkill22",
         "MecanimaState_SpecialSkill23",
         "MecanimaState_SpecialSkill24",
         "MecanimaState_SpecialSkill25",
         "MecanimaState_SpecialSkill26",
         "MecanimaState_SpecialSkill27",
         "MecanimaState_SpecialSkill28",
         "MecanimaState_SpecialSkill29",
         "MecanimaState_SpecialSkill30",
         "MecanimaState_SpecialSkill31",
         "MecanimaState_SpecialSkill32",
         "MecanimaState_SpecialSkill33",
         "MecanimaState_SpecialSkill34",
         "MecanimaState_SpecialSkill35",
         "MecanimaState_SpecialSkill36",
         "MecanimaState_SpecialSkill37",
         "MecanimaState_SpecialSkill38",
         "MecanimaState_SpecialSkill39",
         "MecanimaState_SpecialSkill40",
         "MecanimaState_SpecialSkill41",
         "MecanimaState_SpecialSkill42",
         "MecanimaState_SpecialSkill43",
         "MecanimaState_SpecialSkill44",
         "MecanimaState_SpecialSkill45",
         "MecanimaState_SpecialSkill46",
         "MecanimaState_SpecialSkill47",
         "MecanimaState_SpecialSkill48",
         "MecanimaState_SpecialSkill49",
         "MecanimaState_SpecialSkill50",
         "MecanimaState_StandardDead",
         "MecanimaState_Stun",
         "MecanimaState_ToMap",
         "MecanimaState_Victory",
         "MecanimaState_VictoryEnd",
         "MecanimaState_Walk",
         "NAVBLOCK_SPACE_0",
         "NAVBLOCK_SPACE_1",
         "NAVBLOCK_SPACE_10",
         "NAVBLOCK_SPACE_11",
         "NAVBLOCK_SPACE_12",
         "NAVBLOCK_SPACE_13",
         "NAVBLOCK_SPACE_14",
         "NAVBLOCK_SPACE_15",
         "NAVBLOCK_SPACE_16",
         "NAVBLOCK_SPACE_17",
         "NAVBLOCK_SPACE_18",
         "NAVBLOCK_SPACE_19",
         "NAVBLOCK_SPACE_2",
         "NAVBLOCK_SPACE_3",
         "NAVBLOCK_SPACE_4",
         "NAVBLOCK_SPACE_5",
         "NAVBLOCK_SPACE_6",
         "NAVBLOCK_SPACE_7",
         "NAVBLOCK_SPACE_8",
         "NAVBLOCK_SPACE_9",
         "Global_Player_LogicPosition",
         "Global_Player_UnityHitPosition",
         "Global_Player_UnityPosition",
         "Global_SkillPos",
         "Player_Position",
         "World_UP"
    };

    /// <summary>
    /// Entry i is the name of the GlobalEventIndicator member with value i, minus "GlobalEvent_".
    /// AIEventIndicator values 67 to 78 also index this array, giving "AIEvent_STBY_Launch" to
    /// "AIEvent_INIT_Launch".
    /// </summary>
    public static readonly string[] GlobalEventName = {
        "MoveToTarget_Event",
        "SprintDirect_Event",
        "NormalAttack_Event",
        "NormalAttack_Stop_Event",
        "Skill_Shoot_Event",
        "SkillEvent_BeHitDown",
        "SkillEvent_AttackerIsDead",
        "SkillEvent_BeHited",
        "SkillEvent_HitTarget",
        "SkillEvent_Player_SelectAttackableTarget",
        "SkillEvent_Player_SelectGround",
        "SkillEvent_SkillAction_Start",
        "SkillEvent_SkillAction_Stop",
        "SkillEvent_SkillDamage_Start",
        "SkillEvent_SkillDamage_Stop",
        "SkillEvent_Skill_Finished",
        "SkillEvent_Skill_Fired",
        "SkillEvent_Skill_MP_Exhausted",
        "SkillEvent_Skill_Shoot",
        "SkillEvent_Skill_Timer",
        "SkillEvent_TargetIsDead",
        "SkillEvent_Character_FiredSkill",
        "SkillEvent_Skill_Need_LockTarget",
        "SkillEvent_Skill_Release_Attacker",
        "SkillEvent_Skill_Fired_Direct",
        "SkillEvent_Skill_Has_Error",
        "SkillEvent_Skill_TimerEvent_IntPar",
        "SkillEvent_Skill_TimerEvent_StringPar",
        "SkillEvent_Skill_Destoryed",
        "Player_Command_Dead_Event",
        "Player_Command_Revive_Event",
        "Skill_ActionCheck_Event",
        "Character_Command_HitDown_Event",
        "Character_Command_Hited_Event",
        "Character_Command_Push_Event",
        "Character_Command_PushAction_Finished_Event",
        "NPC_Command_Demonstra_Event",
        "NPC_Command_Dead_Event",
        "NPC_Command_Direct_Attack_Event",
        "NPC_Command_Look_Attackt_Event",
        "NPC_Command_MoveTo_Event",
        "NPC_Command_RotateTo_Event",
        "NPC_Command_Hited_Event",
        "NPC_Command_LookTo_Event",
        "NPC_Command_LookToFinished_Event",
        "NPC_Command_SwitchSmoothLookIdle",
        "BuffEvent_Buff_Start",
        "BuffEvent_Buff_Finished",
        "SkillEvent_SkillToFriend_Hited",
        "BuffEvent_OwnedSkill_Finished",
        "BuffEvent_Release_Buffer",
        "HasNextMovePath_Event",
        "HasNoNextMovePath_Event",
        "SkillEvent_SkillEvent_ActionCheck",
        "Character_Command_HitDownAndDead_Event",
        "NPC_Command_HitDown_Event",
        "CharacterNeedSyncPosition_Event",
        "CharacterNotNeedSyncPosition_Event",
        "Player_Command_MoveToNPC_Event",
        "Player_Command_MoveToNextArea_Event",
        "Character_Command_HitJump_Event",
        "SkillEvent_NoneTargetHited",
        "BuffEvent_Character_HitedBuff",
        "Character_Command_StopAction_Event",
        "SkillTemplateIDError_Event",
        "BuffEvent_Buff_Has_Error",
        "Character_Command_PlaySpecialAction_Event",
        "AIEvent_STBY_Launch",
        "AIEvent_MOVE_Launch",
        "AIEvent_EXCEPTION_Launch",
        "AIEvent_MOVESKILL_Launch",
        "AIEvent_MOVE_TIMER",
        "AIEvent_REACH_Launch",
        "AIEvent_SKILL_Launch",
        "AIEvent_STBY_TIMER",
        "AIEvent_LOCALPLAYER_HITED",
        "AIEvent_HOST_HITED",
        "AIEvent_FRIEND_HITED",
        "AIEvent_INIT_Launch",
        "Character_Command_TerminateMove_Event",
        "CharacterIsPlayHitAction_Event",
        "CharacterIsPlayNormalAction_Event",
        "CharacterIsPlayHeavyHitAction_Event",
        "ActionSequenceFinished_Event",
        "ValidAutoSkill_Event",
        "InvalidAutoSkill_Event",
        "SkillEvent_OwnedBuff_Finished",
        "MoveActionFinished_Event",
        "Manual_Command_MoveTo_Event",
        "Manual_Command_FireSkill_Event",
        "SkillEvent_HitTarget_ConfirmSkillExport",
        "SkillEvent_SkillToFriend_Hited_ConfirmSkillExport",
        "Character_Command_PushActionIsEnd_Event",
        "SkillEvent_SkillChantIsEnd",
        "SkillEvent_SkillLeadingIsEnd",
        "Character_TouchedBlock_Event",
        "NPC_Command_LookAt_Attack_Event",
        "Character_Command_DirectSyncPosition_Event",
        "LevelEvent_LevelStart",
        "LevelEvent_MovieIsFinished",
        "LevelEvent_EnemyGroupIsCleaned",
        "LevelEvent_PlayerReachLevelPoint",
        "BuffEvent_Buff_ReStart",
        "Character_Command_HeavyHit_Event",
        "Character_Command_IdleHited_Event",
        "MoveEvent_HasObstacleFarward",
        "BuffEvent_ReControl_Character",
        "BuffEvent_Character_ControlBuff_ContinueExec",
        "CameraEvent_Shake_Mode_6",
        "SkillEvent_Action_CommonEvent01",
        "SkillEvent_Action_CommonEvent02",
        "SkillEvent_Action_CommonEvent03",
        "SkillEvent_Action_CommonEvent04",
        "SkillEvent_Action_CommonEvent05",
        "SkillEvent_Action_CommonEvent06",
        "SkillEvent_Action_CommonEvent07",
        "SkillEvent_Action_CommonEvent08",
        "SkillEvent_Action_CommonEvent09",
        "BuffEvent_Character_ControlBuff_NoRemainBuff",
        "ActionEvent_HeayHitAction_Stop",
        "Character_Command_StartFreeManualMove_Event",
        "Character_Command_StopFreeManualMove_Event",
        "1",
        "2",
        "Hay_Skill_Begin",
        "NPC_Command_StopAllToIdle",
        "3",
        "4",
        "SkillEvent_SkillEvent_HitTarget_ConfirmSkillExport",
        "LevelEvent_ArrivalBattleArea",
        "LevelEvent_NavTriggerIsFired",
        "LevelEvent_GuideTouchEvent",
        "Gol123456789",
        "SkillEvent_SkillLevelTwoStart",
        "SkillEvent_SkillLevelTwoEnd",
        "SkillEvent_SkillPosEvent",
    };

    /// <summary>
    /// Mirrors the AIEvent run of GlobalEventIndicator, which begins at position 67, so each member
    /// has the same number as its GlobalEventIndicator counterpart and can index GlobalEventName
    /// directly.
    /// </summary>
    public enum AIEventIndicator
    {
        /// <summary>
        /// Set to 67 because GlobalEvent_AIEvent_STBY_Launch is the 68th member of
        /// GlobalEventIndicator; later members here take 68, 69 and so on without explicit values.
        /// </summary>
        AIEvent_STBY_Launch = 67,
        AIEvent_MOVE_Launch,
        AIEvent_EXCEPTION_Launch,
        AIEvent_MOVESKILL_Launch,
        /// <summary>
        /// Value 71, the same as GlobalEvent_AIEvent_MOVE_TIMER, so GlobalEventName[71] is
        /// "AIEvent_MOVE_TIMER".
        /// </summary>
        AIEvent_MOVE_TIMER,
        AIEvent_REACH_Launch,
        AIEvent_SKILL_Launch,
        AIEvent_STBY_TIMER,
        AIEvent_LOCALPLAYER_HITED,
        AIEvent_HOST_HITED,
        AIEvent_FRIEND_HITED,
        /// <summary>
        /// Value 78; this member and GlobalEvent_AIEvent_INIT_Launch must keep the same position in
        /// both lists for the numbers to stay equal.
        /// </summary>
        AIEvent_INIT_Launch
    }
    //整理所有动作的名字
    public static readonly string[] GlobalMecanimaStateVarsName = {
        "MecanimaState_NormalizedTime",
        "MecanimaState_TransitionDuration",
        "MecanimaState_HeavyHitDead",
        "MecanimaState_HitDown",
        "MecanimaState_HitDownHit",
        "MecanimaState_HitDownIdle",
        "MecanimaState_HitDownKnock",
        "MecanimaState_Hit_1",
        "MecanimaState_Hit_2",
        "MecanimaState_Hit_3",
        "MecanimaState_Hit_4",
        "MecanimaState_Idle",
        "MecanimaState_IdlePose",
        "MecanimaState_Jump",
        "MecanimaState_Knock",
        "MecanimaState_KnockDown",
        "MecanimaState_KnockHit",
        "MecanimaState_KnockStand",
        "MecanimaState_Revival",
        "MecanimaState_Roll",
        "MecanimaState_Run",
        "MecanimaState_Show",
        "MecanimaState_Skill01",
        "MecanimaState_Skill02",
        "MecanimaState_Skill03",
        "MecanimaState_Skill04",
        "MecanimaState_Skill05",
        "MecanimaState_Skill06",
        "MecanimaState_Skill07",
        "MecanimaState_Skill08",
        "MecanimaState_Skill09",
        "MecanimaState_Skill10",
        "MecanimaState_Skill11",
        "MecanimaState_Skill12",
        "MecanimaState_Skill13",
        "MecanimaState_Skill14",
        "MecanimaState_Skill15",
        "MecanimaState_Skill16",
        "MecanimaState_Skill17",
        "MecanimaState_Skill18",
        "MecanimaState_Skill19",
        "MecanimaState_Skill20",
        "MecanimaState_Skill21",
        "MecanimaState_Skill22",
        "MecanimaState_Skill23",
        "MecanimaState_Skill24",
        "MecanimaState_Skill25",
        "MecanimaState_Skill26",
        "MecanimaState_Skill27",
        "MecanimaState_Skill28",
        "MecanimaState_Skill29",
        "MecanimaState_Skill30",
        "MecanimaState_Skill31",
        "MecanimaState_Skill32",
        "MecanimaState_Skill33",
        "MecanimaState_Skill34",
        "MecanimaState_Skill35",
        "MecanimaState_Skill36",
        "MecanimaState_Skill37",
        "MecanimaState_Skill38",
        "MecanimaState_Skill39",
        "MecanimaState_Skill40",
        "MecanimaState_Skill41",
        "MecanimaState_Skill42",
        "MecanimaState_Skill43",
        "MecanimaState_Skill44",
        "MecanimaState_Skill45",
        "MecanimaState_Skill46",
        "MecanimaState_Skill47",
        "MecanimaState_Skill48",
        "MecanimaState_Skill49",
        "MecanimaState_Skill50",
        "MecanimaState_SpecialSkill01",
        "MecanimaState_SpecialSkill02",
        "MecanimaState_SpecialSkill03",
        "MecanimaState_SpecialSkill04",
        "MecanimaState_SpecialSkill05",
        "MecanimaState_SpecialSkill06",
        "MecanimaState_SpecialSkill07",
        "MecanimaState_SpecialSkill08",
        "MecanimaState_SpecialSkill09",
        "MecanimaState_SpecialSkill10",
        "MecanimaState_SpecialSkill11",
        "MecanimaState_SpecialSkill12",
        "MecanimaState_SpecialSkill13",
        "MecanimaState_SpecialSkill14",
        "MecanimaState_SpecialSkill15",
        "MecanimaState_SpecialSkill16",
        "MecanimaState_SpecialSkill17",
        "MecanimaState_SpecialSkill18",
        "MecanimaState_SpecialSkill19",
        "MecanimaState_SpecialSkill20",
        "MecanimaState_SpecialSkill21",
        "MecanimaState_SpecialSkill22",
        "MecanimaState_SpecialSkill23",
        "MecanimaState_SpecialSkill24",
        "MecanimaState_SpecialSkill25",
        "MecanimaState_SpecialSkill26",
        "MecanimaState_SpecialSkill27",
        "MecanimaState_SpecialSkill28",
        "MecanimaState_SpecialSkill29",
        "MecanimaState_SpecialSkill30",
        "MecanimaState_SpecialSkill31",
        "MecanimaState_SpecialSkill32",
        "MecanimaState_SpecialSkill33",
        "MecanimaState_SpecialSkill34",
        "MecanimaState_SpecialSkill35",
        "MecanimaState_SpecialSkill36",
        "MecanimaState_SpecialSkill37",
        "MecanimaState_SpecialSkill38",
        "MecanimaState_SpecialSkill39",
        "MecanimaState_SpecialSkill40",
        "MecanimaState_SpecialSkill41",
        "MecanimaState_SpecialSkill42",
        "MecanimaState_SpecialSkill43",
        "MecanimaState_SpecialSkill44",
        "MecanimaState_SpecialSkill45",
        "MecanimaState_SpecialSkill46",
        "MecanimaState_SpecialSkill47",
        "MecanimaState_SpecialSkill48",
        "MecanimaState_SpecialSkill49",
        "MecanimaState_SpecialSkill50",
        "MecanimaState_StandardDead",
        "MecanimaState_Stun",
        "MecanimaState_ToMap",
        "MecanimaState_Victory",
        "MecanimaState_VictoryEnd",
        "MecanimaState_Walk"
    };

    /// <summary>
    /// Parallel to GlobalMecanimaStateVarsName above: both hold 128 entries, and entry i here is
    /// entry i there without "MecanimaState_". Example: index 22 holds "MecanimaState_Skill01"
    /// there and "Skill01" here. These arrays have no enum of their own, and their indexes differ
    /// from GlobalVarsNameIndicator values: from HeavyHitDead on, the index is the enum value minus
    /// 70, while NormalizedTime and TransitionDuration sit at 0 and 1 and
    /// MecanimaState_PlayTimeStart appears in neither array.
    /// </summary>
    public static readonly string[] GlobalMecanimaStateVarsValue = {
        "NormalizedTime",
        "TransitionDuration",
        "HeavyHitDead",
        "HitDown",
        "HitDownHit",
        "HitDownIdle",
        "HitDownKnock",
        "Hit_1",
        "Hit_2",
        "Hit_3",
        "Hit_4",
        "Idle",
        "IdlePose",
        "Jump",
        "Knock",
        "KnockDown",
        "KnockHit",
        "KnockStand",
        "Revival",
        "Roll",
        "Run",
        "Show",
        "Skill01",
        "Skill02",
        "Skill03",
        "Skill04",
        "Skill05",
        "Skill06",
        "Skill07",
        "Skill08",
        "Skill09",
        "Skill10",
        "Skill11",
        "Skill12",
        "Skill13",
        "Skill14",
        "Skill15",
        "Skill16",
        "Skill17",
        "Skill18",
        "Skill19",
        "Skill20",
        "Skill21",
        "Skill22",
        "Skill23",
        "Skill24",
        "Skill25",
        "Skill26",
        "Skill27",
        "Skill28",
        "Skill29",
        "Skill30",
        "Skill31",
        "Skill32",
        "Skill33",
        "Skill34",
        "Skill35",
        "Skill36",
        "Skill37",
        "Skill38",
        "Skill39",
        "Skill40",
        "Skill41",
        "Skill42",
        "Skill43",
        "Skill44",
        "Skill45",
        "Skill46",
        "Skill47",
        "Skill48",
        "Skill49",
        "Skill50",
        "SpecialSkill01",
        "SpecialSkill02",
        "SpecialSkill03",
        "SpecialSkill04",
        "SpecialSkill05",
        "SpecialSkill06",
        "SpecialSkill07",
        "SpecialSkill08",
        "SpecialSkill09",
        "SpecialSkill10",
        "SpecialSkill11",
        "SpecialSkill12",
        "SpecialSkill13",
        "SpecialSkill14",
        "SpecialSkill15",
        "SpecialSkill16",
        "SpecialSkill17",
        "SpecialSkill18",
        "SpecialSkill19",
        "SpecialSkill20",
        "SpecialSkill21",
        "SpecialSkill22",
        "SpecialSkill23",
        "SpecialSkill24",
        "SpecialSkill25",
        "SpecialSkill26",
        "SpecialSkill27",
        "SpecialSkill28",
        "SpecialSkill29",
        "SpecialSkill30",
        "SpecialSkill31",
        "SpecialSkill32",
        "SpecialSkill33",
        "SpecialSkill34",
        "SpecialSkill35",
        "SpecialSkill36",
        "SpecialSkill37",
        "SpecialSkill38",
        "SpecialSkill39",
        "SpecialSkill40",
        "SpecialSkill41",
        "SpecialSkill42",
        "SpecialSkill43",
        "SpecialSkill44",
        "SpecialSkill45",
        "SpecialSkill46",
        "SpecialSkill47",
        "SpecialSkill48",
        "SpecialSkill49",
        "SpecialSkill50",
        "StandardDead",
        "Stun",
        "ToMap",
        "Victory",
        "VictoryEnd",
        "Walk"
    };

}
