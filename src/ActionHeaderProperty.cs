/*
 * Value-type record of an action's header fields; assignment copies all eleven fields, string
 * references included.
 */
using System;

public struct ActionHeaderProperty
{
    public Int32 AccumulateType;
    public UInt32 ActionType;
    public Int32 CalcType;
    public string EndTime;
    public UInt32 ID;
    public UInt32 Index;
    public string Name;
    public string Note;
    public string StartTime;
    public Int32 State;
    public Int32 TimeType;
}
