using System;

public class RechargeFestivalNode
{
    public Int32 GetItems;
    public UInt32 ID;
    public Int32 NeedItems;
    public Int32 Times;
}
