public enum GameNPCType
{
    NPC_TYPE_TrapAll,
    NPC_TYPE_NEUTRAL,
    NPC_TYPE_PROTECTED,
    NPC_TYPE_GuardFriend,
    NPC_TYPE_ANIMAL,
    NPC_TYPE_EndGuance,
}
