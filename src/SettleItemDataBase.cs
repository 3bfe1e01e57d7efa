using System;

public class SettleItemDataBase
{
    public UInt32 ItemTemplate;
    public UInt32 ItemType;
    public UInt32 Num;
}
