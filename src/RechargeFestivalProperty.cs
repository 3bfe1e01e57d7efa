/*
 * Plain recharge festival description: display strings, start and end times, and its exchange node
 * list.
 */
using System;
using System.Collections.Generic;

public class RechargeFestivalProperty
{
    public string Banner;
    public List<RechargeFestivalNode> ExchangeNodeList = new List<RechargeFestivalNode>();
    public Int32 ID;
    public string Icon;
    public string IconNote;
    public string Picture;
    public Int64 StartEnd;
    public Int64 StartTime;
}
