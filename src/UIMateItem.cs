using System;

public class UIMateItem
{
    public Int32 IsBattle;
    public Int32 MateInfo;
    public Int32 ShowLeftInfo;
    public Int32 gameObject;
    public Int32 transform;
}
