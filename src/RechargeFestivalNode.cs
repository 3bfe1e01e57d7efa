using System;

public class RechargeFestivalNode
{
    public UInt32 GetItems;
    public UInt32 ID;
    public UInt32 NeedItems;
    public Int32 Times;
}
