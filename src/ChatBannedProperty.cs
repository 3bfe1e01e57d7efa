using System;

public class ChatBannedProperty
{
    public Int32 FightPower;
    public Int64 LastLoginTime;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public Int32 VipLevel;
}
