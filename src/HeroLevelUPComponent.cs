/*
 * Hero level-up panel that lists one ExpItemBase per configured experience item id under a grid.
 * SetData rebuilds the list for the hero id in these steps: old cells are destroyed, and a new
 * cell is cloned from the template object for each id. Each new cell gets the hero's servant
 * template id as its target and its list index as its slot, and then the grid is repositioned.
 * While listeners are attached, any item package update refreshes every cell by looking up its id
 * again from its slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System = global::System;

public class HeroLevelUPComponent : UIRoleBoardLeftBase
{
    private bool _isNoHaveItem;
    private bool _isBuyExpItem;
    private UIGrid _root;
    private GameObject _item;
    private ViAsynCallback<ReceiveDataItemProperty> _packageSlotUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    private List<ExpItemBase> _items = new List<ExpItemBase>();

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _root = transform.Find("AnchorsRight/LevelUP/Grid").GetComponent<UIGrid>();
        _item = transform.Find("AnchorsRight/LevelUP/Item").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // The callback is attached here and ended in RemoveEventListener, so package updates are
        // handled only between those two calls.
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_packageSlotUpdateCallBack,_PackageSlotUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _packageSlotUpdateCallBack.End();
    }

    public override void SetData(ulong id)
    {
        base.SetData(id);
        _Bind();
    }

    private void _Bind()
    {
        _AddItem();
    }

    private void _ClearItems()
    {
        if (_items.Count > 0)
        {
            foreach (ExpItemBase item in _items)
            {
                NGUITools.Destroy(item.gameObject);
            }
            _items.Clear();
        }
    }

    private void _ChangeItemNum()
    {
        foreach (ExpItemBase item in _items)
        {
            item.SetNumLabel();
        }
    }

    private void _AddItem()
    {
        _ClearItems();
        for (int i = 0; i < ConstValue.ExpShopItemIDList.Value.Count; i++)
        {
            uint itemTemapleId = (uint)ConstValue.ExpShopItemIDList.Value[i];
            ExpItemBase comp = NGUITools.AddChild(_root.gameObject, _item).GetComponent<ExpItemBase>();
            // Each clone is activated, whatever the state of the template object.
            comp.gameObject.SetActive(true);
            comp.SetTargetId((uint)LocalPlayerControler.Instance.GetServantTempleteID(_id));
            // The slot is the index into ExpShopItemIDList that _PackageSlotUpdateCallBack uses to
            // find this cell's item id. For example, the third id gets slot 2.
            comp.SetSlot(i);
            comp.SetData(itemTemapleId);
            _items.Add(comp);
        }
        // Repositioning after all children are added lays the new cells out in grid order.
        _root.repositionNow = true;
        _root.Reposition();
    }

    private void _PackageSlotUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        foreach (ExpItemBase item in _items)
        {
            item.SetData((uint)ConstValue.ExpShopItemIDList.Value[item.GetSlot()]);
        }
    }

    public void _SetIsBuyExpItem(bool isBuyExpItem)
    {
        _isBuyExpItem = isBuyExpItem;
    }

    public void _SetItemId(uint itemId)
    {
        // This is true only when exactly one of the item is owned.
        _isNoHaveItem = (LocalPlayerControler.Instance.GetItemCount(itemId, GameItemType.GAME_ITEM_TYPE_ITEM) == 1);
    }
}
