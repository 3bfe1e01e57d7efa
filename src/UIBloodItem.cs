/*
 * Each time the item is enabled, it waits three seconds and then passes itself to OnObjDestroy so
 * its owner can take it back.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBloodItem : BaseSubPanelComp
{
    public UIDelegate.Dele<UIBloodItem> OnObjDestroy;
    private static readonly float _mAutoDiscardTime = 3f;
    private void OnEnable()
    {
        StartCoroutine(AutoDiscard());
    }

    private System.Collections.IEnumerator AutoDiscard()
    {
        yield return new WaitForSeconds(_mAutoDiscardTime);
        _Discard();
    }


    private void _Discard()
    {
        if (OnObjDestroy != null)
        {
            OnObjDestroy(this);
        }
    }

}
