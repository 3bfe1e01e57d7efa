/*
 * Generic base for slots that hold a key of type T1 and a payload of type T2. SetData stores the
 * payload and then calls the _Bind hook, so subclass overrides of _Bind already see the new _data.
 */
using UnityEngine;

public class UISlotTemplete<T1, T2> : BaseSubPanelComp
{
    protected T2 _data = default(T2);
    protected T1 _slotData = default(T1);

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

    public virtual void SetSlotData(T1 data)
    {
        _slotData = data;
    }

    public virtual void SetData(T2 data)
    {
        _data = data;
        _Bind();
    }

    protected virtual void _Bind()
    {

    }
}
