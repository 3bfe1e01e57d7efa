/*
 * Plain recharge festival entry: items needed, items granted, an ID and a times count.
 */
using System;

public class RechargeFestivalNode
{
    public NeedItemsList GetItems = new NeedItemsList();
    public Int32 ID;
    public NeedItemsList NeedItems = new NeedItemsList();
    public Int32 Times;
}
