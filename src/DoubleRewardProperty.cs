/*
 * Plain data holder: an Int32 type, a string note, and two Int64 times.
 */
using System;

public class DoubleRewardProperty
{
    public Int32 DoubleType;
    public string DoubleNote;
    public Int64 EndTime;
    public Int64 StartTime;
}
