using UnityEngine;

/// <summary>
/// Item template that also writes the item's name into its "Name" label.
/// </summary>
public class UIItemTempleteWithName2 : UIItemTemplete
{
    private UILabel _nameLabel;

    /// <summary>
    /// Returns the template already on the object, adding one only when there is none.
    /// </summary>
    public static UIItemTempleteWithName2 Get(GameObject go)
    {
        UIItemTempleteWithName2 item = go.GetComponent<UIItemTempleteWithName2>();
        if (item == null)
        {
            item = go.AddComponent<UIItemTempleteWithName2>();
        }
        return item;
    }

    public override void AddReference()
    {
        base.AddReference();
        Transform nameTrans = transform.Find("Name");
        _nameLabel = nameTrans != null ? nameTrans.GetComponent<UILabel>() : null;
    }

    protected override void _Bind()
    {
        base._Bind();
        if (_nameLabel != null)
        {
            _nameLabel.text = _GetName();
        }
    }

    protected virtual string _GetName()
    {
        ItemDataBase node = _GetCommonItemStruct();
        switch (node.ItemType)
        {
            case BaseCommonItemEnum.Weapon:
                return _GetWeaponStruct(node.ItemTemplate).Name;
            default:
                return _GetItemStruct(node.ItemTemplate).GetName(0);
        }
    }
}
