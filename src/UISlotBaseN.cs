/*
 * A clickable slot that shows one entry: SetData stores the object, hides the slot frame and
 * passes the same object to the inner item view, and a click reports the slot index through
 * OnItemSelected. The name and icon helpers cast the stored data to ItemDataBase and branch on its
 * item type. Ordinary items are looked up in the item records, while coin and experience entries
 * use fixed text ids or sprite names. AddReference must run before SetData, SetSelected or a
 * click, since those use the child references it fills.
 */
using UnityEngine;

public class UISlotBaseN : UISlotTemplete<int, object>
{
    public UIDelegate.Dele<int> OnItemSelected;
    
    protected UIItemTemplete _itemBase;
    protected GameObject _slotBase;

    
    public override void AddReference()
    {
        base.AddReference();
        // The inner item view gets its own AddReference here, so callers only need to call the
        // slot's.
        _itemBase = this.transform.Find("ItemBase").GetComponent<UIItemTemplete>();
        _itemBase.AddReference();
        _slotBase = this.transform.Find("SlotBase").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Assigning onClick replaces any handler already set on the slot's root object instead of
        // adding to it.
        UIEventListener.Get(this.transform.gameObject).onClick = _GameObjectOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void SetSlotData(int slot)
    {
        base.SetSlotData(slot);
    }

    public override void SetData(object data)
    {
        base.SetData(data);
        // The slot frame is hidden every time data is set; nothing in this class shows it again.
        _slotBase.SetActive(false);
        _itemBase.SetData(data);
    }

    protected override void _Bind()
    {
        base._Bind();
    }

    public virtual void SetSelected(bool bActive)
    {
        _itemBase.SetSelected(bActive);
    }

    private void _GameObjectOnClick(GameObject go)
    {
        // With no listener attached, a click does nothing.
        if(OnItemSelected != null)
        {
            // Sends the key set through SetSlotData, not the data object; if SetSlotData was never
            // called, this is 0.
            OnItemSelected(this._slotData);
        }
    }

    protected virtual string _GetName()
    {
        ItemDataBase node = _GetCommonItemStruct();
        switch (node.ItemType)
        {
            case BaseCommonItemEnum.Item:
                return _GetItemStruct(node.ItemTemplate).GetName(_GetJobID());
            case BaseCommonItemEnum.JinBi:
                return ViSealedDB<UITextStruct>.Data(18).Name;
            case BaseCommonItemEnum.EXP:
                return ViSealedDB<UITextStruct>.Data(106960).Name;
        }

        // Item types other than the three handled here get an empty name.
        return string.Empty;
    }

    protected virtual ItemDataBase _GetCommonItemStruct()
    {
        // Throws InvalidCastException if the data is not an ItemDataBase; null passes the cast,
        // but callers then fail reading ItemType.
        return (ItemDataBase)_data;
    }

    protected virtual string _GetIcon()
    {
        ItemDataBase node = _GetCommonItemStruct();
        switch(node.ItemType)
        {
            case BaseCommonItemEnum.Item:
                return _GetItemStruct(node.ItemTemplate).GetIcon(_GetJobID());
            case BaseCommonItemEnum.JinBi:
                return "jinbi70";
            case BaseCommonItemEnum.EXP:
                return "tili70";
        }

        // Unhandled types fall back to the same sprite as coin.
        return "jinbi70";
    }

    protected virtual ItemStruct _GetItemStruct(int itemTemplete)
    {
        return ViSealedDB<ItemStruct>.Data(itemTemplete);
    }

    protected byte _GetJobID()
    {
        // Returns 0 unconditionally, so every name and icon lookup that takes a job id uses 0.
        return 0;
    }
}
