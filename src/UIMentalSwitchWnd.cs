/*
 * Window controller that attaches the UIMentalSwitch panel found, or added, under the prefab's
 * Anchors node and forwards SetData to it; until AddReference has run, SetData does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMentalSwitchWnd : ViewController
{
    public UIMentalSwitchWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model,wndName, prefabName)
    {
    }

    private UIMentalSwitch _comp;
    public UIMentalSwitch Comp { get { return _comp; } }
    public override void Open()
    {
        base.Open();
    }
    
    public override void AddReference()
    {
        // An existing component on Anchors is reused, and one is added only when absent, so the
        // prefab may or may not carry it.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMentalSwitch>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMentalSwitch>();
        }
        AddSubPanel(_comp);
    }
    public void SetData(MentalBookProperty mbp,MentalSwitchType type,int mentalSlot)
    {
        if (_comp != null)
        {
            _comp.SetData(mbp, type,mentalSlot);
        }
    }
}
