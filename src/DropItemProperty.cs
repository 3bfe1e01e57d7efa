using System;

public class DropItemProperty
{
    public UInt32 DropTypeID;
    public UInt32 HotAccumulateCount;
}
