/// <summary>
/// NPC level row with eight reserved integers, plus attribute and loot sub-objects that are created
/// with the instance so they start non-null.
/// </summary>
public class NPCLevelStruct : ViSealedData
{
    public int Reserve_1;
    public int Reserve_2;
    public int Reserve_3;
    public int Reserve_4;
    public int Reserve_5;
    public int Reserve_6;
    public int Reserve_7;
    public int Reserve_8;

    public NPCAttributeStruct Attribute = new NPCAttributeStruct();
    public NPCLootStruct Loot = new NPCLootStruct();
};
