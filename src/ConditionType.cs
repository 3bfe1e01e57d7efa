/// <summary>
/// Condition kinds numbered from 0 in declaration order, from ComboTimes at 0 to PassTime at 10.
/// </summary>
public enum ConditionType
{
    ComboTimes,
    ServantBloodByKind,
    KillHero,
    KillHeroNum,
    DeadHeroNum,
    DeadHero,
    UseHero,
    NoneKill,
    DriedBlood,
    HasAndAlive,
    PassTime,
}
