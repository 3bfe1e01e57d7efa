/// <summary>
/// Monster kinds (MonsterBasic.MonsterType) that a level NPC's camp is chosen by. Protected matches
/// MonsterBasic.MonsterTypeEnum.PROTECTED_NPC; the others come after the kinds the code names (1 to 11),
/// so ordinary, elite and boss monsters stay enemies.
/// </summary>
public enum GameNPCType
{
    NPC_TYPE_PROTECTED = 5,
    NPC_TYPE_TrapAll = 12,
    NPC_TYPE_NEUTRAL,
    NPC_TYPE_GuardFriend,
    NPC_TYPE_ANIMAL,
    NPC_TYPE_EndGuance,
}
