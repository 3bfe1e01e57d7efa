/*
 * Plain data record of eight fields, written and read by FactionRankPropertySerializer in
 * declaration order.
 */
using System;

public class FactionRankProperty
{
    public Int32 ActiveValue;
    public UInt32 FactionID;
    public Int32 FactionLevel;
    public string FactionName;
    public string MasterName;
    public UInt32 MasterShowHeroID;
    public Int32 MemberCount;
    public string NoticeMessage;
}
