/*
 * A slot list whose only addition is to call AddReference on each slot right after the base list
 * initialises that slot.
 */
using UnityEngine;

public class UIItemSlotList : UISlotListBase
{

    public UIItemSlotList():base()
    {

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

    public override void AddReference()
    {
        base.AddReference();
    }

    protected override void _InitSlot(int index)
    {
        base._InitSlot(index);
        // The base initialisation for this index runs before the slot's references are bound.
        _boxList[index].AddReference();
    }

}
