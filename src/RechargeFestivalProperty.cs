using System;
using System.Collections.Generic;

public class RechargeFestivalProperty
{
    public string Banner;
    public List<ExchangeNodeProperty> ExchangeNodeList = new List<ExchangeNodeProperty>();
    public UInt32 ID;
    public string Icon;
    public string IconNote;
    public string Picture;
    public UInt32 StartEnd;
    public Int64 StartTime;
}
