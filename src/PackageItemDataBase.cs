using System;

public class PackageItemDataBase
{
    public UInt32 ID;
    public UInt32 ItemTemplate;
    public UInt32 Num;
}
