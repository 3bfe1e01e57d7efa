/*
 * An item slot that shows or hides its item view, depending on whether an external check reports
 * the slot's item as present.
 */
using UnityEngine;

public class UIItemSlotBaseN : UISlotBaseN
{
    
    public UIDelegate.BoolDele<int> OnIsHaveItems = null;

    protected virtual bool _IsHaveItemInBAG()
    {
        if (OnIsHaveItems != null)
        {
            return OnIsHaveItems(_slotData);
        }
            return false;    
        }

    public override void SetSlotData(int slot)
    {
        base.SetSlotData(slot);    
    }

    protected override void _Bind()
    {
        base._Bind();
                
        // With no OnIsHaveItems listener the check returns false, so the item view is hidden.
        if(!_IsHaveItemInBAG()){
            _itemBase.gameObject.SetActive(false);
        }else{
            _itemBase.gameObject.SetActive(true);
        }
    }

}
