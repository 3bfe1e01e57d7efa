/*
 * Wraps a child UIItemBase named Item. AddReference finds and initializes it, and SetData looks up
 * the item template by the data's template ID, passes it to the child, then runs the _Bind hook
 * for subclasses. AddReference must run before SetData or ItemData.
 */
using UnityEngine;
public class UISlotBaseNew : UIRoleBoardLeftBase
{
    protected UIItemBase _icon;
    protected ReceiveDataItemProperty _data;

    public object ItemData
    {
        get { return _icon.Data; }
    }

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
        _icon = transform.Find("Item").GetComponent<UIItemBase>();
        _icon.Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public virtual void SetData(ReceiveDataItemProperty data)
    {
        _data = data;
        _icon.SetData(_GetItem());

        _Bind();

        _AddEvent();
    }

    protected virtual void _Bind()
    {
        
    }

    protected ItemStruct _GetItem()
    {
        byte AwakenLevel = 0;
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(_data.TemplateID.Value);
        return itemStruct;
    }

    /// <summary>
    /// Base slots report not being weapons; subclasses may override this.
    /// </summary>
    protected virtual bool _IsWeapon()
    {
        return false;
    }

    private void _AddEvent()
    {
    }
}
