using System;

public class CombineItemData
{
    public UInt32 ItemTemplate;
    public UInt32 OwnNum;
    public UInt32 RequiredNum;
}
