using System;

public class ActionHeaderProperty
{
    public UInt32 AccumulateType;
    public UInt32 ActionType;
    public UInt32 CalcType;
    public Int64 EndTime;
    public UInt32 ID;
    public UInt32 Index;
    public string Name;
    public string Note;
    public Int64 StartTime;
    public UInt32 State;
    public UInt32 TimeType;
}
