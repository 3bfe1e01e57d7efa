using UnityEngine;

/// <summary>
/// One equipment slot of the role board. Shows the item in it ("Icon", "Name"), a "Lock" mark
/// while the slot's level is not reached, an "Add" mark when it is empty and the bag holds
/// something for it and a "Combine" mark when a combine is possible; the owner answers those
/// questions through the three BoolDele callbacks. A click reports the slot's item.
/// Call Init before SetData.
/// </summary>
public class UIEquipSlot : MonoBehaviour
{
    public UIDelegate.Dele<GameObject, ReceiveDataItemProperty> OnIconClick;
    public UIDelegate.BoolDele<EquipSlotType> OnIsHaveItems;
    public UIDelegate.BoolDele<EquipSlotType> OnIsEnableCombine;
    public UIDelegate.BoolDele<EquipSlotType> OnIsLevelArrived;

    private EquipSlotType _slotID;
    private ReceiveDataItemProperty _data;
    private UISprite _iconSprite;
    private UILabel _nameLabel;

    public EquipSlotType SlotID
    {
        get { return _slotID; }
    }

    public ReceiveDataItemProperty Data
    {
        get { return _data; }
    }

    public void Init()
    {
        Transform icon = transform.Find("Icon");
        _iconSprite = icon != null ? icon.GetComponent<UISprite>() : null;
        Transform name = transform.Find("Name");
        _nameLabel = name != null ? name.GetComponent<UILabel>() : null;
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    public void SetSlotIndex(EquipSlotType slotID)
    {
        _slotID = slotID;
    }

    /// <summary>
    /// null empties the slot.
    /// </summary>
    public void SetData(ReceiveDataItemProperty data)
    {
        _data = data;
        if (_iconSprite != null)
        {
            _iconSprite.gameObject.SetActive(data != null);
            if (data != null)
            {
                ItemStruct item = ViSealedDB<ItemStruct>.Data(data.TemplateID.Value);
                _iconSprite.spriteName = item.GetIcon(0);
                _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
            }
        }
        bool levelArrived = OnIsLevelArrived == null || OnIsLevelArrived(_slotID);
        _SetMark("Lock", !levelArrived);
        _SetMark("Add", levelArrived && data == null && OnIsHaveItems != null && OnIsHaveItems(_slotID));
        _SetMark("Combine", levelArrived && OnIsEnableCombine != null && OnIsEnableCombine(_slotID));
    }

    public void _SetNameLabel(string name)
    {
        if (_nameLabel != null)
        {
            _nameLabel.text = name;
        }
    }

    private void _OnClick(GameObject go)
    {
        if (OnIconClick != null)
        {
            OnIconClick(go, _data);
        }
    }

    private void _SetMark(string path, bool show)
    {
        Transform mark = transform.Find(path);
        if (mark != null)
        {
            mark.gameObject.SetActive(show);
        }
    }
}
