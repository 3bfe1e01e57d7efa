using System;

public class BattleDropProperty
{
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public GameItemType ItemKind;
    public UInt32 ItemNumber;
    public UInt32 ItemTmplID;
    public UInt32 ItemType;
}
