using System;
using System.Collections.Generic;

public class BattleSpaceResult
{
    public List<UInt32Property> CompleteConditonList = new List<UInt32Property>();
    public Int32 IsFightWin;
    public UInt32 SpaceID;
    public Int32 StarValue;
    public Int32 parameter1;
    public Int32 parameter2;
    public Int32 parameter3;
    public Int32 parameter4;
    public Int32 parameter5;
}
