/*
 * Result of a battle space: win flag and stars as single bytes, completed conditions, and five
 * text parameters.
 */
using System;
using System.Collections.Generic;

public class BattleSpaceResult
{
    public List<UInt32Property> CompleteConditonList = new List<UInt32Property>();
    public Byte IsFightWin;
    public UInt32 SpaceID;
    public Byte StarValue;
    public String parameter1;
    public String parameter2;
    public String parameter3;
    public String parameter4;
    public String parameter5;
}
