/*
 * Plain data holder with a UInt32 DropTypeID and an Int32 HotAccumulateCount.
 */
using System;

public class DropItemProperty
{
    public UInt32 DropTypeID;
    public Int32 HotAccumulateCount;
}
