using System;

public class BattleDropProperty
{
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public GameItemType ItemKind;
    public Int32 ItemNumber;
    public UInt32 ItemTmplID;
    public Int32 ItemType;
}
