using System;

public class BuffInstanceData
{
    public UInt32 BuffTemplate;
    public UInt32 BuffUniqueID;
}
