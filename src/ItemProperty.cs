/*
 * Plain data record of an item: ID, StackCount and TemplateID.
 */
using System;

public class ItemProperty
{
    public UInt32 ID;
    public Int32 StackCount;
    public UInt32 TemplateID;
}
