/// <summary>
/// Gives one shared spelling for the string names of level events, level state-machine parameters
/// and a movie event, as static readonly fields, so code that raises an event and code that listens
/// for it compare the same text. Each event value repeats its field name, with one exception noted
/// below, while each parameter value drops the trailing type suffix of its field name. Being static
/// readonly rather than const, these fields cannot be used as switch case labels; compare them with
/// == or Equals instead.
/// </summary>
public class FSM_LevelMainLogic_Event_Name
{
    //Event
    public static readonly string LevelEvent_LevelStart = "LevelEvent_LevelStart";

    public static readonly string LevelEvent_ArrivalBattleArea = "LevelEvent_ArrivalBattleArea";

    public static readonly string LevelEvent_BattleFinishWin = "LevelEvent_BattleFinishWin";

    public static readonly string LevelEvent_BattleFinishFail = "LevelEvent_BattleFinishFail";

    public static readonly string LevelEvent_MovieIsFinished = "LevelEvent_MovieIsFinished";

    public static readonly string LevelEvent_EnemyGroupIsCleaned = "LevelEvent_EnemyGroupIsCleaned";

    public static readonly string LevelEvent_PlayerReachLevelPoint = "LevelEvent_PlayerReachLevelPoint";

    public static readonly string LevelEvent_NavTriggerIsFired = "LevelEvent_NavTriggerIsFired";

    public static readonly string LevelEvent_MoveTriggerIsFired = "LevelEvent_MoveTriggerIsFired";

    public static readonly string LevelEvent_CharacterIsInvalid = "LevelEvent_CharacterIsInvalid";
    
    public static readonly string LevelEvent_TriggerCharacterIsAllInvalid = "LevelEvent_TriggerCharacterIsAllInvalid";

    //手动跳过 剧情
    public static readonly string LevelEvent_ManualSkipMovie = "LevelEvent_ManualSkipMovie";

	
	/// <summary>
	/// The value spells MovieDialogsFinished while the field says MovieDialogIsFinished, so
	/// anything matching on the raw text must use the value, not the field name.
	/// </summary>
	public static readonly string LevelEvent_MovieDialogIsFinished = "LevelEvent_MovieDialogsFinished";
	
	public static readonly string LevelEvent_TowerResultBuff = "LevelEvent_TowerResultBuff";
	
	public static readonly string LevelEvent_TowerResultChest = "LevelEvent_TowerResultChest";

    //爬塔战斗完成
    public static readonly string LevelEvent_TowerBattleSettleOver = "LevelEvent_TowerBattleSettleOver";

    //爬塔Npc战斗完成
    public static readonly string LevelEvent_TowerNpcOver = "LevelEvent_TowerNpcOver";

    //爬塔战斗开始
    public static readonly string LevelEvent_TowerBattleStart = "LevelEvent_TowerBattleStart";

    //推翻大魔王
    public static readonly string LevelEvent_GuaJiBossDieEvent = "LevelEvent_GuaJiBossDieEvent";

    //虚掌
    public static readonly string LevelEvent_XuZhangTouchSkill = "LevelEvent_XuZhangTouchSkill";

    //boss hp
    public static readonly string LevelEvent_BossHpEvent = "LevelEvent_BossHpEvent";

    public static readonly string LevelEvent_GuideTouchEvent = "LevelEvent_GuideTouchEvent";

    public static readonly string LevelEvent_GuideSwipeEvent = "LevelEvent_GuideSwipeEvent";

    public static readonly string LevelEvent_NuQiFinished = "LevelEvent_NuQiFinished";

	public static readonly string LevelEvent_SkillIsFire = "LevelEvent_SkillIsFire";

	public static readonly string LevelEvent_Pause = "LevelEvent_Pause";

	
	public static readonly string LevelEvent_Skip = "LevelEvent_Skip";

    //回合战
    //回合战一局两小局赢了
    public static readonly string LevelEvent_RoundFightRoundWin = "LevelEvent_RoundFightRoundWin";

    //回合战一局两小局输了
    public static readonly string LevelEvent_RoundFightRoundLose = "LevelEvent_RoundFightRoundLose";

    //回合战一局结束
    public static readonly string LevelEvent_RoundFightRoundEnd = "LevelEvent_RoundFightRoundEnd";
}

/// <summary>
/// Parameter names: the suffix after the last underscore in each field name tells the type of value
/// stored under it (int, string or GameObject), and that suffix is not part of the stored name.
/// </summary>
public class FSM_LevelMainLogic_Variable_Name
{   //Variable
    
    /// <summary>
    /// For example, an int written under this field is keyed by LevelParameter_MovieID, without the
    /// _int ending.
    /// </summary>
    public static readonly string LevelParameter_MovieID_int = "LevelParameter_MovieID";

    public static readonly string LevelParameter_EnemyGroupMainID_int = "LevelParameter_EnemyGroupMainID";

    public static readonly string LevelParameter_EnemyGroupSubID_int = "LevelParameter_EnemyGroupSubID";

    public static readonly string LevelParameter_LevelPointID_int = "LevelParameter_LevelPointID";

    // NavTriggerID中配置了LevelPoint 为true的LevelPointID
    public static readonly string LevelParameter_TriggerID_int = "LevelParameter_TriggerID";

    public static readonly string LevelParameter_TriggerObjectID_int = "LevelParameter_TriggerObjectID";

    public static readonly string LevelParameter_MainCamera_GameObject = "LevelParameter_MainCamera";

    public static readonly string LevelParameter_LocalPlayerID_string = "LevelParameter_LocalPlayerID";

    public static readonly string LevelParameter_CharacterInvalidID_int = "LevelParameter_CharacterInvalidID";
    
    /// <summary>
    /// Kept apart from the int field above because its value keeps the Str ending, so an id can be
    /// stored both as an int and as a string without the two keys colliding.
    /// </summary>
    public static readonly string LevelParameter_CharacterInvalidIDStr_string = "LevelParameter_CharacterInvalidIDStr";
    
    
    public static readonly string LevelParameter_CharacterIsAllInvalidTriggerID_int = "LevelParameter_CharacterIsAllInvalidTriggerID";
}

/// <summary>
/// Separate holder for movie controller event names; it has only the start event.
/// </summary>
public class FSM_MovieController_Event_Name
{
    public static readonly string MovieEvent_MovieStart = "MovieEvent_MovieStart";
}
