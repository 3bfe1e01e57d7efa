/// <summary>
/// Five named values numbered 0 to 4 in declaration order, so reordering them changes their
/// numbers.
/// </summary>
public enum CensusType
{
    SpecialKindBlood,
    ServantBlood,
    ConboTimes,
    SpecialKillCount,
    MiniTurn,
}
