/*
 * Fields for one player entry: FightPower, PlayerID, PlayerLevel, PlayerName and ShowHeroID.
 */
using System;

public class FindFriendProperty
{
    public UInt32 FightPower;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
}
