using UnityEngine;

/// <summary>
/// An item template that also shows the item's name, in its "Name" label when the prefab has one.
/// </summary>
public class UIItemTempleteWithName : UIItemTemplete
{
    protected UILabel _nameLabel;
    protected UISprite _itemEffectSripte;   // rank frame, in its "EffectBG" child when the prefab has one

    public override void AddReference()
    {
        base.AddReference();
        Transform name = transform.Find("Name");
        _nameLabel = name != null ? name.GetComponent<UILabel>() : null;
        Transform effect = transform.Find("EffectBG");
        _itemEffectSripte = effect != null ? effect.GetComponent<UISprite>() : null;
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
                return _GetItemStruct(node.ItemTemplate).Name;
        }
    }
}
