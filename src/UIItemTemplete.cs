using UnityEngine;

/// <summary>
/// Item icon template: shows the icon of an ItemDataBase (items by their item row, weapons by
/// their artifact row), grays it out when _useGrayAtlas says so, marks it selected and reports
/// clicks through OnIconClick. Subclasses add labels in AddReference and _Bind.
/// </summary>
public class UIItemTemplete : MonoBehaviour
{
    public UIDelegate.Dele<object> OnIconClick = null;

    protected object _data;
    protected UISprite _iconSprite;
    protected UISprite _chipSprite;          // fragment mark, only on prefabs that have one
    private GameObject _selectedObj;

    public object Data
    {
        get { return _data; }
    }

    public virtual void AddReference()
    {
        _InitIcon();
        Transform selected = transform.Find("Selected");
        _selectedObj = selected != null ? selected.gameObject : null;
    }

    /// <summary>
    /// The icon stays hidden until data is bound.
    /// </summary>
    protected virtual void _InitIcon()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _iconSprite.gameObject.SetActive(false);
    }

    public virtual void AddEventListener()
    {
        UIEventListener.Get(_iconSprite.gameObject).onClick = _IconOnClick;
    }

    public virtual void RemoveEventListener()
    {
        UIEventListener.Get(_iconSprite.gameObject).onClick = null;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps the data, binds it and (re)attaches the click handler.
    /// </summary>
    public virtual void SetData(object data)
    {
        _data = data;
        if (_iconSprite == null)
        {
            AddReference();
        }
        _Bind();
        AddEventListener();
    }

    public virtual void SetSelected(bool bActive)
    {
        if (_selectedObj != null)
        {
            _selectedObj.SetActive(bActive);
        }
    }

    protected virtual void _Bind()
    {
        _iconSprite.gameObject.SetActive(true);
        _iconSprite.spriteName = _GetIcon();
        if (_useGrayAtlas())
        {
            _iconSprite.atlas = AtlasResourceManager.Instance.GetGrayAtlas(_iconSprite.atlas,
                AtlasResourceManager.Instance.GetAtlasType(_GetCommonItemStruct().ItemType));
        }
        if (_chipSprite != null)
        {
            _chipSprite.gameObject.SetActive(_GetCommonItemStruct().ItemType == BaseCommonItemEnum.Chip);
        }
    }

    protected virtual bool _useGrayAtlas()
    {
        return false;
    }

    protected virtual string _GetIcon()
    {
        ItemDataBase node = _GetCommonItemStruct();
        switch (node.ItemType)
        {
            case BaseCommonItemEnum.Weapon:
                return _GetWeaponStruct(node.ItemTemplate).Icon;
            default:
                return _GetItemStruct(node.ItemTemplate).GetIcon(0);
        }
    }

    protected virtual int _GetColorType()
    {
        return _GetItemStruct(_GetCommonItemStruct().ItemTemplate).GetColor();
    }

    protected virtual ItemDataBase _GetCommonItemStruct()
    {
        return (ItemDataBase)_data;
    }

    protected virtual ItemStruct _GetItemStruct(int itemTemplateID)
    {
        return ViSealedDB<ItemStruct>.Data(itemTemplateID);
    }

    protected virtual ArtiFactStruct _GetWeaponStruct(int weaponTemplateID)
    {
        return ViSealedDB<ArtiFactStruct>.Data(weaponTemplateID);
    }

    protected virtual string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }

    private void _IconOnClick(GameObject go)
    {
        if (OnIconClick != null)
        {
            OnIconClick(_data);
        }
    }
}
