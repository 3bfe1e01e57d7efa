/*
 * Named item view that also sets a rank sprite from a colour id and shows a level label. On each
 * bind, the colour comes from the item record for ordinary items or from the weapon record's
 * colour for weapons, and defaults to 1 for other types. The level is read only from weapon-type
 * data.
 */
using UnityEngine;

public class UIWeaponItemWithLevel : UIItemTempleteWithName
{
    protected UILabel _levelLabel;
    public override void AddReference()
    {
        base.AddReference();
        _levelLabel = this.transform.Find("LevelLabel").GetComponent<UILabel>();
    }

    protected override void _Bind()
    {
        base._Bind();
        _BindColor();
        _SetLevel();

    }
    protected int _GetColorType()
    {
        ItemDataBase node = _GetCommonItemStruct();
        switch (node.ItemType)
        {
            case BaseCommonItemEnum.Item:
                return _GetItemStruct(node.ItemTemplate).GetColor();
            case BaseCommonItemEnum.Weapon:
                return LocalPlayerControler.Instance.
                GetColorIdOfWeaponColor(_GetWeaponStruct(node.ItemTemplate).Color.Value);
        }

        // Types other than Item and Weapon use colour 1.
        return 1;
    }

    protected int _GetLevel()
    {
        int ret = 0;
        ItemDataBase node = _GetCommonItemStruct();
        switch (node.ItemType)
        {
            case BaseCommonItemEnum.Weapon:
                {
                    // Assumes that data of type Weapon is a WeaponDataBase; any other object
                    // throws InvalidCastException here.
                    ret = ((WeaponDataBase)node).Level;

                }
                break;
            default:

                break;

        }

        return ret;

    }

    protected void _SetLevel()
    {
        // Text 94 is used as a format string with the level as its argument; non-weapon data shows
        // 0.
        _levelLabel.text = string.Format(_GetTextName(94),_GetLevel());
    }

    protected virtual void _BindColor()
    {
        int iColor = _GetColorType();
        // Colour 0 is treated as missing and mapped to 1, so the rank sprite lookup never receives
        // 0.
        if(iColor == 0)
        {
            iColor = 1;
        }
        _itemEffectSripte.spriteName = LocalPlayerControler.Instance.
            GetItemRankSpriteName(iColor);
        // The name label is refreshed together with the colour on every bind.
        _nameLabel.text = _GetName();
    }
}
