/*
 * Plain data record whose six public fields FactionApplyPropertySerializer writes and reads in
 * declaration order.
 */
using System;

public class FactionApplyProperty
{
    public UInt64 ApplyTime;
    public UInt32 FactionID;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public Int32 VipLevel;
}
