/// <summary>
/// Monster table types that CreateNPC treats apart. All-trap is 9 (CreateTrapNpc reads 9 as the
/// all-trap faction); the others follow after 10 (the friend NPC type), clear of the plain monster
/// types 1 to 3 and the servant type 8.
/// </summary>
public enum GameNPCType
{
    NPC_TYPE_TrapAll = 9,
    NPC_TYPE_NEUTRAL = 11,
    NPC_TYPE_PROTECTED,
    NPC_TYPE_GuardFriend,
    NPC_TYPE_ANIMAL,
    NPC_TYPE_EndGuance,
}
