using System;

public class FactionRankProperty
{
    public UInt32 ActiveValue;
    public UInt32 FactionID;
    public UInt32 FactionLevel;
    public string FactionName;
    public string MasterName;
    public UInt32 MasterShowHeroID;
    public UInt32 MemberCount;
    public string NoticeMessage;
}
