/*
 * Plain data record; FactionMemberPropertySerializer writes its ten fields in declaration order,
 * and nothing here checks their values.
 */
using System;

public class FactionMemberProperty
{
    public UInt32 FactionID;
    public Int32 FactionPositon;
    public UInt64 LastActicvityTime;
    public Int32 LastContribution;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public Int32 TotalContribution;
    public Int32 VipLevel;
}
