using System;

public class UIChatData
{
    public UInt32 ChanelID;
    public string Content;
    public UInt32 HeroTempleteID;
    public UInt32 ID;
    public UInt32 Level;
    public Int64 SendTime;
    public UInt32 Speaker;
    public UInt32 VIP;
}
