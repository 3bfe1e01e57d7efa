/*
 * Plain data record; its two fixed-size sub-lists start as new instances, so a freshly built
 * FactionProperty can be serialized without setting them first.
 */
using System;
using System.Collections.Generic;

public class FactionProperty
{
    public Int32 ActiveValue;
    public Int64 FactionCreateTime;
    public UInt32 FactionID;
    public Int32 FactionLevel;
    public string FactionName;
    public string MasterName;
    public UInt32 MasterShowHeroID;
    public Int32 MemberCount;
    public string NoticeMessage;
    public FactionSpacePropertyList SpacePropertyList = new FactionSpacePropertyList();
    public string StragegyNotice;
    public FactionTechPropertyList TechPropertyList = new FactionTechPropertyList();
    public Int32 TodayDonateCount;
}
