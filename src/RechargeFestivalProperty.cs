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
    public Int32 StartEnd;
    public string StartTime;
}
