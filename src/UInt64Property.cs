using System;

public class UInt64Property
{
    public UInt32 Value;
}
