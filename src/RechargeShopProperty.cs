using System;

public class RechargeShopProperty
{
    public string EndTime;
    public string StartTime;
}
