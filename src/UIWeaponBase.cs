/*
 * Item view whose overrides only forward to the base implementation and which adds no fields, so
 * it behaves the same as UIItemTemplete.
 */
using UnityEngine;

public class UIWeaponBase : UIItemTemplete
{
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

    public override void SetData(object data)
    {
        base.SetData(data);
    }

    protected override void _Bind()
    {
        base._Bind();
    }
}
