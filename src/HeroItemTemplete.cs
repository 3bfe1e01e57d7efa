/*
 * Item template for heroes whose color comes from the rank stored in HeroItemData. HeroItemData
 * marks itself as a hero item when it is constructed.
 */
using UnityEngine;
using System = global::System;

public class HeroItemTemplete : UIItemTempleteWithName
{
    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    protected override int _GetColorType()
    {
        // This casts _data, so the template expects HeroItemData.
        return ((HeroItemData)_data).rank;
    }
}

public class HeroItemData : ItemDataBase
{
    public int rank;

    public HeroItemData()
    {
        ItemType = global::BaseCommonItemEnum.Hero;
    }
}
