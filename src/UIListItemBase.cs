/*
 * Base list item that stores one data object and passes it to the subclass through _Bind. SetData
 * always replaces _data before binding, so _Bind can read the new value.
 */
using UnityEngine;


public class UIListItemBase : BaseSubPanelComp
{
    protected object _data;

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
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

    public virtual void SetData(object data)
    {
        _data = data;
        _Bind();
    }

    protected virtual void _Bind()
    {
    }
}
