/*
 * Holds two Int64 time values, EndTime and StartTime, for a recharge shop.
 */
using System;

public class RechargeShopProperty
{
    public Int64 EndTime;
    public Int64 StartTime;
}
