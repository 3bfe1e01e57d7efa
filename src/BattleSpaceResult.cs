using System;
using System.Collections.Generic;

public class BattleSpaceResult
{
    public List<Int32> CompleteConditonList = new List<Int32>();
    public UInt32 IsFightWin;
    public UInt32 SpaceID;
    public UInt32 StarValue;
    public UInt32 parameter1;
    public UInt32 parameter2;
    public UInt32 parameter3;
    public UInt32 parameter4;
    public UInt32 parameter5;
}
