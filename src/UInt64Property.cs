using System;

public class UInt64Property
{
    public Int32 Value;
}
