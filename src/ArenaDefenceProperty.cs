/*
 * Arena defender record: identifiers, fight power, level, rank and star.
 */
using System;

public class ArenaDefenceProperty
{
    public UInt32 FightPower;
    public UInt32 ID;
    public Int32 Level;
    public Int32 Rank;
    public Int32 Star;
    public UInt32 TemplateID;
}
