/// <summary>
/// Eleven camp values, numbered 0 to 10 in declaration order, starting at Camp_GuardFrend.
/// </summary>
public enum CharacterCamp
{
    Camp_GuardFrend,
    Camp_Unkown,
    Camp_Friend,
    Camp_Neutral,
    Camp_Player,
    Camp_Enemy,
    Camp_Trap,
    Camp_AllTrap,
    Camp_ProTected,
    Camp_Playerview,
    Camp_HostileTowardsPlayer,
}
