/*
 * A plain record for one rival: identity, level, power figures, rank and defence servant list. The
 * list starts empty rather than null.
 */
using System.Collections.Generic;

public class RivalerData
{
    public ulong ID;
    public string name;
    public int level;
    public int combatEffectiveness;
    public int ItemTemplte;
    public int Rate;
    public int FightPower;
    public List<ArenaDefenceProperty> servantList = new List<ArenaDefenceProperty>();
    public int Rank;
}
