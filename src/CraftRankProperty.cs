/*
 * Plain data record for one craft rank entry: the stage, the player, the time it was reached and
 * the servant.
 */
using System;

public class CraftRankProperty
{
    public Int32 MaxCraftStage;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int64 ReachTime;
    public UInt32 ServantID;
}
