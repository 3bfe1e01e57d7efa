using System;

public class TurntableRankProperty
{
    public UInt64 PlayerID;
    public string PlayerName;
    public UInt32 Score;
}
