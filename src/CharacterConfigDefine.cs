/*
 * Holds one character's static configuration: a template ID fixed at construction, its prefab
 * name, and many tunable fields that start at the class's defaults. The static helpers turn a
 * monster table's raw type number into a MonsterType, and a MonsterType into a CharacterCategory
 * and an AI type. The Has and Is properties compare fields against sentinel values, so callers do
 * not need to know those sentinels.
 */
using UnityEngine;

/// <summary>
/// The configuration a character is bound with, and the defaults it falls back to.
/// </summary>
public class CharacterConfigDefine
{
    /// <summary>
    /// The monster table's types start at 1 (3 is the boss the skill selection reads); 0, the
    /// default, is no monster type, and the character config skips it.
    /// </summary>
    public enum MonsterType
    {
        /// <summary>
        /// The explicit 1 makes the members 1 to 5: Elite 2, Boss 3, Hero 4, MainCityNPC 5. Because
        /// 0 names no member, an unset ChararcterType matches none of them and IsBoss reads false.
        /// </summary>
        MonsterType_Normal = 1,
        MonsterType_Elite,
        MonsterType_Boss,
        MonsterType_Hero,
        MonsterType_MainCityNPC,
    }

    public enum CharacterCategory
    {
        /// <summary>
        /// CATA_UNKOWN is 0, so a config whose category is never set reads as unknown.
        /// </summary>
        CATA_UNKOWN,
        CATE_PLAYER,
        CATE_FRIEND,
        CATE_FRIEND_NPC,
        CATE_FUNCTION_NPC,
        CATE_GUARD_NPC,
        CATE_RESOURCE_NPC,
        CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC,
        CATE_STATIC_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC,
        CATE_STATIC_NODAMAGED_ATTACKABLE_ENEMY_NPC,
    }

    public enum CharacterTableType
    {
        TABLE_HERO,
        TABLE_MONSTER,
    }

    /// <summary>
    /// DefaultCharacterRadius seeds mCharacterRadius, m_fRadius and CameraDistance alike, so
    /// changing it moves all three defaults.
    /// </summary>
    public const float DefaultCharacterRadius = 0.5f;
    public const float DefaultMoveSpeed = 1.0f;
    public const float ManualMoveAICoolDownTimeAutoMode = 1.0f;
    public const float ManualMoveAICoolDownTimeManualMode = 1.0f;
    public const float LevelUpEffectTimeLenght = 2.0f;
    public const float ReviveEffectTimeLenght = 2.0f;
    public const float DeadEffectDefaultTimeLenght = 2.0f;
    public const float MinHitEffectScaleLimit = 0.1f;
    public const float DefaultHitDownIdleTimeLenght = 1.0f;
    public const string mCharacterDebutEffectName = "mCharacterDebutEffectName";
    public const string mCharacterDebutEffectName_Tail = "mCharacterDebutEffectName_Tail";
    public const string LevelUpEffectName = "LevelUpEffectName";
    public const string ReviveEffectName = "ReviveEffectName";
    public const string EmptyDeadResName = "EmptyDeadResName";
    /// <summary>
    /// This is static readonly rather than const because Vector3 is a struct, and C# cannot declare
    /// struct values const.
    /// </summary>
    public static readonly Vector3 FriendSYBYPosition = Vector3.zero;

    /// <summary>
    /// Being readonly, this can only be set in the constructor, so a config's template ID never
    /// changes after creation.
    /// </summary>
    public readonly uint mCharacterTemplateID;
    public string mCharacterPrefabName;
    public string mStrName = string.Empty;
    public MonsterType ChararcterType;
    public CharacterCategory mCharacterCategory;
    public CharacterTableType mCharacterTableType;
    public float mCharacterRadius = DefaultCharacterRadius;
    public float m_fRadius = DefaultCharacterRadius;
    public float CameraDistance = DefaultCharacterRadius;
    public float mCharacterBaseMoveSpeed = DefaultMoveSpeed;
    public bool m_bIsRun = true;
    public bool IsPlayer;
    public bool IsSummon;
    public float DeadDelayTime;
    public bool mAntiPush;
    public bool mAntiHeavyHitDownEvent;
    public float HitEffectScale = 1.0f;
    public float HitDownIdleTimeLenght = DefaultHitDownIdleTimeLenght;
    public string HitedEffectName = string.Empty;
    public float HitedEffectTiemLenght;
    public string mCharacterDeadEffectName_Standard = string.Empty;
    public string mCharacterDeadEffectName_HeavyHit = string.Empty;
    public float mCharacterDeadEffectTimeLenght_Standard = DeadEffectDefaultTimeLenght;
    public float mCharacterDeadEffectTimeLenght_HeavyHit = DeadEffectDefaultTimeLenght;
    public string mCharacterDeadSoundName_Standard = string.Empty;
    public string mCharacterDeadSoundName_HeavyHit = string.Empty;
    /// <summary>
    /// AIConfig stays null until it is assigned; nothing in this class fills it.
    /// </summary>
    public AIConfigDataDefine AIConfig;
    /// <summary>Linked skill groups by section, group and position.</summary>
    public int[][][] BindSkills;
    /// <summary>
    /// Both skill IDs start at the error sentinel, so HasBornSkill and HasSprintSkill read false
    /// until a real ID is assigned.
    /// </summary>
    public int BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    public int SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    /// <summary>
    /// BindMonsterAction stays null until it is assigned, and HasBindMonsterAction reads false
    /// until then.
    /// </summary>
    public MonsterAction BindMonsterAction;

    public CharacterConfigDefine(uint templateID, string prefabName)
    {
        mCharacterTemplateID = templateID;
        mCharacterPrefabName = prefabName;
    }

    public bool HasBornSkill { get { return BornSkill != SkillControllerContextManager.ErrorSkillTemplateID; } }

    public bool HasSprintSkill { get { return SprintSkill != SkillControllerContextManager.ErrorSkillTemplateID; } }

    public bool HasBindMonsterAction { get { return BindMonsterAction != null; } }

    public bool IsBoss { get { return ChararcterType == MonsterType.MonsterType_Boss; } }

    public bool IsHeroTable { get { return mCharacterTableType == CharacterTableType.TABLE_HERO; } }

    /// <summary>
    /// The monster table's type number as a MonsterType; a number outside the enum is a normal monster.
    /// </summary>
    public static MonsterType MonsterTypeTran(int monsterType)
    {
        // Enum.IsDefined checks the exact integer: 3 returns MonsterType_Boss, while 0, 6 or -1
        // fall back to MonsterType_Normal.
        if (System.Enum.IsDefined(typeof(MonsterType), monsterType))
        {
            return (MonsterType)monsterType;
        }
        return MonsterType.MonsterType_Normal;
    }

    public static CharacterCategory CharacterCategoryTran(MonsterType type)
    {
        // Hero maps to CATE_FRIEND and MainCityNPC to CATE_FUNCTION_NPC. Normal, Elite, Boss and
        // any undefined value all map to the movable, damageable enemy category.
        switch (type)
        {
            case MonsterType.MonsterType_Hero:
                return CharacterCategory.CATE_FRIEND;
            case MonsterType.MonsterType_MainCityNPC:
                return CharacterCategory.CATE_FUNCTION_NPC;
            default:
                return CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC;
        }
    }

    public static AIAlgorithmDefine.AIType GetAIType(MonsterType type)
    {
        // Returns AIConfigDataDefine.AI_Default for every MonsterType.
        return AIConfigDataDefine.AI_Default;
    }
}
