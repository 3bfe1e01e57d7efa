/// <summary>
/// Holds per-instance AI settings, with most public fields starting from a static readonly default
/// of the same name. Five friend blocks and five enemy blocks each pair a skip flag with a
/// SkillType filter. The other fields cover the AI type, a manual field value, special events and
/// disposition options such as hit-and-run, dodge and safe ranges.
/// </summary>
public class AIConfigDataDefine
{
	/// <summary>
	/// Static only, with no per-instance copy, so every config object shares the same value.
	/// </summary>
	public static readonly bool GlobalDisableAIRollSkill = true;
	public static readonly AIAlgorithmDefine.AIType AI_Default = AIAlgorithmDefine.AIType.NPCAI_NORMAL;
	/// <summary>
	/// Unlike most fields here it has no separate default constant, and new instances start at
	/// false.
	/// </summary>
	public bool AntiSneer = false;
	/// <summary>
	/// AI_Default is NPCAI_NORMAL, value 0, so new configs use that type unless it is set
	/// otherwise.
	/// </summary>
	public AIAlgorithmDefine.AIType AI = AI_Default;
	public static readonly float ManualFieldDefault = 500f;
	/// <summary>
	/// Defaults to 500, taken from ManualFieldDefault when an instance is built.
	/// </summary>
	public float ManualField = ManualFieldDefault;
	public static readonly bool Skip_SpecialEvent_Default = true;
	public bool Skip_SpecialEvent = Skip_SpecialEvent_Default;
	public static readonly bool Skip_FriendBlock1_Default = false;
	public bool Skip_FriendBlock1 = Skip_FriendBlock1_Default;
	/// <summary>
	/// Each instance copies this value-type default at construction, so later edits to the instance
	/// field never touch the shared default.
	/// </summary>
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock1_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_FRIENDCURESKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock1 = SkillTypeFilter_FriendBlock1_Default;
	public static readonly bool Skip_FriendBlock2_Default = false;
	public bool Skip_FriendBlock2 = Skip_FriendBlock2_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock2_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_FRIENDDISPELSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock2 = SkillTypeFilter_FriendBlock2_Default;
	/// <summary>
	/// Friend blocks 3 and 4 are the only friend blocks whose skip flag defaults to true, and their
	/// filters default to SKILLTYPE_UNKOWNSKILL rather than a friend skill type.
	/// </summary>
	public static readonly bool Skip_FriendBlock3_Default = true;
	public bool Skip_FriendBlock3 = Skip_FriendBlock3_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock3_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock3 = SkillTypeFilter_FriendBlock3_Default;
	public static readonly bool Skip_FriendBlock4_Default = true;
	public bool Skip_FriendBlock4 = Skip_FriendBlock4_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock4_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock4 = SkillTypeFilter_FriendBlock4_Default;
	public static readonly bool Skip_FriendBlock5_Default = false;
	public bool Skip_FriendBlock5 = Skip_FriendBlock5_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock5_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_FRIENDBUFFSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_FriendBlock5 = SkillTypeFilter_FriendBlock5_Default;
	/// <summary>
	/// Defaults to true, like Skip_SpecialEvent, while every enemy block skip flag defaults to
	/// false.
	/// </summary>
	public static readonly bool Skip_AIDisposition_Default = true;
	public bool Skip_AIDisposition = Skip_AIDisposition_Default;
	/// <summary>
	/// Reads a default declared on the next line. This still works because static fields are set
	/// before any instance field initializer runs, so the value is false.
	/// </summary>
	public bool AIDisposition_EnableHitAndRun = AIDisposition_EnableHitAndRun_Default;
	public static readonly bool AIDisposition_EnableHitAndRun_Default = false;
	/// <summary>
	/// These three fields use plain literal defaults of 0, false and 0f, with no matching static
	/// constant.
	/// </summary>
	public int AIDisposition_SafeMoveType = 0;
	public bool AIDisposition_EnableDodge = false;
	public float AIDisposition_DodgeRang = 0f;
	/// <summary>
	/// Follows the same order as the hit-and-run pair: the later static default of 0f is already
	/// set when this initializer runs.
	/// </summary>
	public float AIDisposition_SafeRang = AIDisposition_SafeRang_Default;
	public static readonly float AIDisposition_SafeRang_Default = 0f;
	/// <summary>
	/// Enemy blocks follow the friend pattern of one bool and one SkillType per block. By default
	/// none is skipped, and the filters run through dispel, debuff, explosion, harm and normal
	/// skill types.
	/// </summary>
	public static readonly bool Skip_EnemyBlock1_Default = false;
	public bool Skip_EnemyBlock1 = Skip_EnemyBlock1_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock1_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYDISPELSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock1 = SkillTypeFilter_EnemyBlock1_Default;
	public static readonly bool Skip_EnemyBlock2_Default = false;
	public bool Skip_EnemyBlock2 = Skip_EnemyBlock2_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock2_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYDEBUFFSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock2 = SkillTypeFilter_EnemyBlock2_Default;
	public static readonly bool Skip_EnemyBlock3_Default = false;
	public bool Skip_EnemyBlock3 = Skip_EnemyBlock3_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock3_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYEXPLOSION;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock3 = SkillTypeFilter_EnemyBlock3_Default;
	public static readonly bool Skip_EnemyBlock4_Default = false;
	public bool Skip_EnemyBlock4 = Skip_EnemyBlock4_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock4_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYHARMSKILL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock4 = SkillTypeFilter_EnemyBlock4_Default;
	public static readonly bool Skip_EnemyBlock5_Default = false;
	public bool Skip_EnemyBlock5 = Skip_EnemyBlock5_Default;
	public static readonly SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock5_Default = SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL;
	public SkillControllerContextConfigData.SkillType SkillTypeFilter_EnemyBlock5 = SkillTypeFilter_EnemyBlock5_Default;
}
