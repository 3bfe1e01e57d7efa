/*
 * A generic base for list-backed panels. SetData and UpdateData both keep the caller's list by
 * reference and then call _Bind or _UpdateBind respectively. Subclasses override those two hooks
 * to draw the full list or refresh it in place.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIAttributeListTempleteBase<T> : BaseSubPanelComp
{
    protected List<T> _data = new List<T>();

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

    public virtual void SetData(List<T> data)
    {
        // The list is not copied, so later changes the caller makes to it are seen here.
        _data = data;
        _Bind();
    }

    public virtual void UpdateData(List<T> data)
    {
        _data = data;
        _UpdateBind();
    }

    protected virtual void _Bind()
    {

    }

    protected virtual void _UpdateBind()
    {

    }
}
