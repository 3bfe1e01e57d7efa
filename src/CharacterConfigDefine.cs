using UnityEngine;

/// <summary>
/// The configuration a character is bound with, and the defaults it falls back to.
/// </summary>
public class CharacterConfigDefine
{
    public enum MonsterType
    {
        MonsterType_Normal,
        MonsterType_Elite,
        MonsterType_Boss,
        MonsterType_Hero,
        MonsterType_MainCityNPC,
    }

    public enum CharacterCategory
    {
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
    public static readonly Vector3 FriendSYBYPosition = Vector3.zero;
}
