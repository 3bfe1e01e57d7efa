using System;

public class UIItemTempleteWithName
{
    public string OnIconClick;
    public UInt32 gameObject;
    public UInt32 name;
    public UInt32 transform;
}
