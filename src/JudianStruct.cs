using System;

public class JudianStruct
{
    public UInt32 ID;
    public UInt32 High;
    public UInt32 Low;
    public UInt32 Middle;
    public UInt32 Primary;
}
