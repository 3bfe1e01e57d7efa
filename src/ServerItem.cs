using System;

public class ServerItem
{
    public UInt32 data;
    public UInt32 visible;
}
