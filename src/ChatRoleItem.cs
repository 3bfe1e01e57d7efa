/*
 * Hero list items get their icon from the HeroStruct row named by the data's ItemTempleteID.
 * SetData on the base stores an untyped object and calls the virtual _Bind, so AddReference must
 * run first. ChatRoleItem's override runs the base binding, fills a level label, and sets the icon
 * again through its own reference to the same "Root/Icon" child. The data classes hold the
 * template ID and, for chat roles, identity and level fields.
 */
using System;
using UnityEngine;

public class ChatRoleItem : HeroItemBase
{
    private UISprite _iconSprite;
    private UILabel _levelLabel;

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
        _levelLabel = transform.Find("Root/Text/Level").GetComponent<UILabel>();
        _iconSprite = transform.Find("Root/Icon").GetComponent<UISprite>();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    protected override void _Bind()
    {
        base._Bind();
        // Text 94 is a format string whose {0} receives the role's level.
        string title =_GetTextName(94);
        title=string.Format(title, _GetRoleData().level);
        _levelLabel.text = title;
        _iconSprite.spriteName = ViSealedDB<HeroStruct>.GetData(_GetRoleData().ItemTempleteID).IconName;
    }
    /// <summary>
    /// This is a cast, not a conversion: data that is not a ChatRoleItemData throws
    /// InvalidCastException here.
    /// </summary>
    protected ChatRoleItemData _GetRoleData()
    {
        return (ChatRoleItemData)_data;
    }
}
public class HeroItemBase : BaseSubPanelComp
{
    protected UISprite _icon;
    protected object _data;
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
        _icon = transform.Find("Root/Icon").GetComponent<UISprite>();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public virtual void SetData(object data)
    {
        _data = data;
        _Bind();
    }
    protected virtual void _Bind()
    {
        UInt32 tempID = ((HeroItemDataBase)_data).ItemTempleteID;
        _icon.spriteName = ViSealedDB<HeroStruct>.GetData(tempID).IconName;
    }
}
public class HeroItemDataBase
{
    public UInt32 ItemTempleteID;
}
public class ChatRoleItemData : HeroItemDataBase
{
    public UInt64 ID;
    public string HeroName;
    public int level;
    public int vipLevel;
}
