using System;

public class UIMateItem
{
    public UInt32 IsBattle;
    public UInt32 MateInfo;
    public UInt32 ShowLeftInfo;
    public UInt32 gameObject;
    public UInt32 transform;
}
