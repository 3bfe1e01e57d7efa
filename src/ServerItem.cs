using System;

public class ServerItem
{
    public Int32 data;
    public Int32 visible;
}
