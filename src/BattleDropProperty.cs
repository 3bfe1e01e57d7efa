using System;

public class BattleDropProperty
{
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public GameItemType ItemKind;
    public Int32 ItemNumber;
    public UInt32 ItemTmplID;
    public Int32 ItemType;

    public BattleDropProperty()
    {
    }

    /// <summary>
    /// A drop the client makes itself (the battle result's guild score): kind, template and
    /// number, then the server-side item type and count.
    /// </summary>
    public BattleDropProperty(GameItemType itemKind, UInt32 itemTmplID, Int32 itemNumber, Int32 itemType, UInt32 itemCount)
    {
        ItemKind = itemKind;
        ItemTmplID = itemTmplID;
        ItemNumber = itemNumber;
        ItemType = itemType;
        ItemCount = itemCount;
    }
}
