/*
 * Shows one item or reward cell. Init finds the Icon child sprite and hides it. SetData then
 * stores a BaseCommonItemData wrapper, and _Bind picks a sprite name from the wrapper's ItemType
 * and shows the icon. A click on the icon passes the stored wrapper to OnIconClick. Subclasses
 * override _Bind and the lookup helpers to show more fields.
 */
using UnityEngine;

public class BaseCommonItemData
{
    /// <summary>
    /// ItemType holds a BaseCommonItemEnum value narrowed to a byte. Data holds the payload for
    /// that type; for Item this base class reads it as an ItemStruct.
    /// </summary>
    public byte ItemType;
    public object Data;
}

public class BaseCommonItemTemplate : MonoBehaviour 
{
    public UIDelegate.Dele<object> OnIconClick;

    protected object _data;

    private UISprite _iconSprite;

    public object Data
    {
        get
        {
            return _data;
        }
    }

    /// <summary>
    /// Must run before SetData, because _Bind and _AddEvent both use the sprite found here.
    /// </summary>
    public virtual void Init()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();

        _iconSprite.spriteName = string.Empty;

        _iconSprite.gameObject.SetActive(false);
    }

    public virtual void SetData(object data)
    {
        _data = data;

        _Bind();

        _AddEvent();
    }

    protected virtual void _Bind()
    {
        _iconSprite.gameObject.SetActive(true);

        string icon = _GetIcon();

        _iconSprite.spriteName = icon;
    }

    /// <summary>
    /// 通过传入的类型获取实际的数据结构
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    protected virtual BaseCommonItemData _GetTemplate(object data)
    {
        return (BaseCommonItemData)data;
    }

    protected virtual string _GetIcon()
    {
        BaseCommonItemData itemData = _GetCommonItemStruct();

        // Item entries take their icon from the ItemStruct, using the job ID 0 that _GetJobID
        // returns. Any type not listed falls back to the jinbi70 sprite, as the line after the
        // switch shows.
        switch((BaseCommonItemEnum)itemData.ItemType)
        {
            case BaseCommonItemEnum.Item:
                return _GetItemStruct().GetIcon(_GetJobID());
            case BaseCommonItemEnum.JinBi:
                    return "jinbi70";
            case BaseCommonItemEnum.EXP:
                    return "tili70";
            case BaseCommonItemEnum.Mail:
                    return "mail";
            case BaseCommonItemEnum.YuanBao:
                    return "yuanbao70";
        }

        return "jinbi70";
    }

    protected virtual string _GetName()
    {
        BaseCommonItemData itemData = _GetCommonItemStruct();

        // Only Item, JinBi and EXP have names here; every other type yields an empty string.
        switch ((BaseCommonItemEnum)itemData.ItemType)
        {
            case BaseCommonItemEnum.Item:
                return _GetItemStruct().GetName(_GetJobID());

            case BaseCommonItemEnum.JinBi:
                return ViSealedDB<UITextStruct>.Data(18).Name;

            case BaseCommonItemEnum.EXP:
                return ViSealedDB<UITextStruct>.Data(100490).Name;

        }

        return string.Empty;
    }


    protected virtual ItemStruct _GetItemStruct()
    {
        BaseCommonItemData itemData = _GetCommonItemStruct();
        return (ItemStruct)itemData.Data;
    }

    protected virtual BaseCommonItemData _GetCommonItemStruct()
    {
        return (BaseCommonItemData)_data;
    }

    private byte _GetJobID()
    {
        return 0;
    }

    private void _AddEvent()
    {
        // Assigning onClick instead of adding to it means a repeated SetData replaces the handler
        // rather than stacking a second one.
        UIEventListener.Get(_iconSprite.gameObject).onClick = _IconOnClick;
    }

    private void _IconOnClick(GameObject go)
    {
        if (OnIconClick != null)
        {
            OnIconClick(_data);
        }
    }
}
