/*
 * A singleton that resolves an item's color quality and display name from its ItemType and
 * template ID by reading sealed tables. The table reads go through protected virtual methods, so a
 * subclass can supply other rows. GetColorStr turns the resolved color into a markup format string
 * that leaves a slot for the caller's text.
 */
using UnityEngine;

public class ItemTypeManager
{
    public ItemTypeManager() { }

    #region 单体实例
    private static ItemTypeManager _mInstance = null;
    public static ItemTypeManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ItemTypeManager();
            }
            return _mInstance;
        }
    }
    #endregion

    /// <summary>
    /// Uses fixed colors for some types: 4 for JinBi, EXP, Mail and Score, and 7 for Hero, YuanBao
    /// and Honour. Types with no case get 1. Items, weapons and mental books read their table rows,
    /// which must exist.
    /// </summary>
    public int GetColorType(ItemDataBase data)
    {
        int colorType = 0;
        switch (data.ItemType)
        {
            case BaseCommonItemEnum.Item:
                colorType = _GetItemStruct(data.ItemTemplate).GetColor();
                break;
            case BaseCommonItemEnum.Weapon:
                colorType = LocalPlayerControler.Instance.GetColorIdOfWeaponColor(_GetWeaponStruct(data.ItemTemplate).Color.Value);// 显示品质;
                break;
            case BaseCommonItemEnum.Hero:
                colorType = 7;
                break;
            case BaseCommonItemEnum.JinBi:
            case BaseCommonItemEnum.EXP:
            case BaseCommonItemEnum.Mail:
            case BaseCommonItemEnum.Score:
                colorType = 4;
                break;
            case BaseCommonItemEnum.YuanBao:
            case BaseCommonItemEnum.Honour:
                colorType = 7;
                break;
            case BaseCommonItemEnum.MentalBook:
                // Assumes a ColorStruct row with this rank exists. The matched row's ID becomes
                // the color.
                int rank = _GetMentalBookItemStruct(data.ItemTemplate).MentalRankValue;
                colorType = getColorStruct(rank).ID;
                break;
            default:
                colorType = 1;
                break;
        }
        return colorType;
    }
    
    /// <summary>
    /// Scans linearly and returns the first row whose Rank matches, or null.
    /// </summary>
    private ColorStruct getColorStruct(int rank)
    {
        for (int i = 0,l = ViSealedDB<ColorStruct>.Datas.Count;i<l;i++)
        {
            ColorStruct temp = ViSealedDB<ColorStruct>.Datas[i];
            if (ViSealedDB<ColorStruct>.Datas[i].Rank == rank)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// A color of 0 is treated as 1 before the table lookup. The result keeps a literal {0} for the
    /// caller to fill; for example, a format string ff0000 yields [ff0000]{0}[-], which is then
    /// used with string.Format(result, name).
    /// </summary>
    public string GetColorStr(ItemDataBase data)
    {
        int colorId = GetColorType(data);
        if (colorId == 0)
        {
            colorId = 1;
        }
        ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(colorId);
        return string.Format("[{0}]{1}[-]", colorStruct.ColorFormatStr, "{0}");
    }

    /// <summary>
    /// Item and ServantChip share the item table, fixed text rows name the currency-like types, and
    /// types with no case read row 100050.
    /// </summary>
    public string GetItemName(ItemDataBase data)
    {
        switch (data.ItemType)
        {
            case BaseCommonItemEnum.Item:
            case BaseCommonItemEnum.ServantChip:
                return _GetItemStruct(data.ItemTemplate).Name;
            case BaseCommonItemEnum.JinBi:
                return ViSealedDB<UITextStruct>.Data(100000).Name;
            case BaseCommonItemEnum.EXP:
                return ViSealedDB<UITextStruct>.Data(100010).Name;
            case BaseCommonItemEnum.YuanBao:
                return ViSealedDB<UITextStruct>.Data(100020).Name;
            case BaseCommonItemEnum.Weapon:
                return _GetWeaponStruct(data.ItemTemplate).Name;
            case BaseCommonItemEnum.Hero:
                return _GetHeroStruct(data.ItemTemplate).Name;
            case BaseCommonItemEnum.Mail:
                return ViSealedDB<UITextStruct>.Data(100030).Name;
            case BaseCommonItemEnum.Score:
                return ViSealedDB<UITextStruct>.Data(100040).Name;
            case BaseCommonItemEnum.MentalBook:
                return _GetMentalBookItemStruct(data.ItemTemplate).Name;
            default:
                return ViSealedDB<UITextStruct>.Data(100050).Name;
        }
    }

    protected virtual ItemStruct _GetItemStruct(int itemTemplete)
    {
        return ViSealedDB<ItemStruct>.Data(itemTemplete);
    }

    protected virtual MentalBookStruct _GetMentalBookItemStruct(int itemTemplete)
    {
        return ViSealedDB<MentalBookStruct>.Data(itemTemplete);
    }

    protected virtual ArtiFactStruct _GetWeaponStruct(int itemTemplete)
    {
        return ViSealedDB<ArtiFactStruct>.Data(itemTemplete);
    }

    protected virtual HeroStruct _GetHeroStruct(int itemTemplete)
    {
        return ViSealedDB<HeroStruct>.Data(itemTemplete);
    }
}
