using System;

public class ItemDataBase
{
    public Int32 ItemTemplate;
    public UInt32 ItemType;
    public UInt32 Num;
}
