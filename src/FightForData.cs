/*
 * Data holders: FightType pairs an ID with a name. UIFightForData and UIFightChipData extend
 * ItemDataBase, defaulting ItemType to Weapon and Item respectively.
 */
using UnityEngine;

public class FightType
{
    public int TypeID;
    public string TypeName;

    public FightType() { }
}

public class UIFightForData : ItemDataBase
{
    public int TypeID;

    public UIFightForData()
    {
        ItemType = BaseCommonItemEnum.Weapon;
    }
}

public class UIFightChipData : ItemDataBase
{
    public int Num;
    public int RequiredNum;
    public uint TargetID;

    public UIFightChipData()
    {
        ItemType = BaseCommonItemEnum.Item;
    }
}
