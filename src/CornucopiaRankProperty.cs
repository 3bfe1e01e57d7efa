/*
 * Plain data record for one cornucopia rank entry: a score, fight power and player profile fields.
 */
using System;

public class CornucopiaRankProperty
{
    public Int32 CornucopiaScore;
    public Int32 FightPower;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public Int32 VipLevel;
}
