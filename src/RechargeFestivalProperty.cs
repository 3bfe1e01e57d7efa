using System;
using System.Collections.Generic;

public class RechargeFestivalProperty
{
    public string Banner;
    public List<RechargeFestivalNode> ExchangeNodeList = new List<RechargeFestivalNode>();
    public UInt32 ID;
    public string Icon;
    public string IconNote;
    public string Picture;
    public Int32 StartEnd;
    public string StartTime;
}
