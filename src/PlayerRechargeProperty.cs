using System;

public class PlayerRechargeProperty
{
    public Int64 IsFristTime;
    public UInt32 RechargeID;
}
