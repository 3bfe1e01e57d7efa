/*
 * Plain data record of one player's profile fields, with no behaviour; every field starts at its
 * default value.
 */
using System;

public class ChatBannedProperty
{
    public UInt32 FightPower;
    public Int64 LastLoginTime;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public UInt32 VipLevel;
}
