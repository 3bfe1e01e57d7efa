/*
 * Data record of ChargeRMB, ID and Level, written in that order by its serializer.
 */
using System;

public class LevelLimitChargeGiftDataProperty
{
    public Int32 ChargeRMB;
    public UInt32 ID;
    public Int32 Level;
}
