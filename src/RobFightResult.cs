/*
 * Holds a rob fight's outcome, one item's ID, type and count, and a drop list that starts empty.
 */
using System;
using System.Collections.Generic;

public class RobFightResult
{
    public List<FightDropItem> FightDropItemList = new List<FightDropItem>();
    public Int32 FightResult;
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public Int32 ItemType;
}
