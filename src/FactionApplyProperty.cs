using System;

public class FactionApplyProperty
{
    public Int64 ApplyTime;
    public UInt32 FactionID;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 VipLevel;
}
