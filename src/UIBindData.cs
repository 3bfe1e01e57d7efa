using System;

public class UIBindData
{
    public Int32 UserData;
}
