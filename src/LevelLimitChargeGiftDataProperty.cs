using System;

public class LevelLimitChargeGiftDataProperty
{
    public UInt32 ChargeRMB;
    public UInt32 ID;
    public UInt32 Level;
}
