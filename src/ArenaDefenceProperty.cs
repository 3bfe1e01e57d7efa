using System;

public class ArenaDefenceProperty
{
    public UInt32 FightPower;
    public UInt32 ID;
    public UInt32 Level;
    public UInt32 Rank;
    public UInt32 Star;
    public UInt32 TemplateID;
}
