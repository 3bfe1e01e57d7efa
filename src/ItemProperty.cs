using System;

public class ItemProperty
{
    public UInt32 ID;
    public UInt32 StackCount;
    public UInt32 TemplateID;
}
