using System;

public class UIBindData
{
    public UInt32 UserData;
}
