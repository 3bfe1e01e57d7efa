/*
 * Window controller for the attribute-up panel. AddReference finds or attaches the
 * UIAttributeUpComponent on the "Anchors" child and registers it as a sub panel. SetData forwards
 * the three property snapshots to it.
 */
using UnityEngine;

public class UIAttributeUpWnd:ViewController
{
	UIAttributeUpComponent _comp;
    public UIAttributeUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		:base(model, wndName, prefabName)
    { 
    }

    public override void Open()
    {
        base.Open();
    }


    public override void AddReference()
    {
        // A component already on the prefab is reused; one is added only when none is present.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIAttributeUpComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIAttributeUpComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(ServantInPlayerProperty playerProperty, ServantInPlayerProperty servantInPlayerProperty, ServantInPlayerProperty oldServantProperty)
    {
        // SetData has no effect until AddReference has run and set _comp.
        if (_comp != null)
        {
            _comp.SetData(playerProperty, servantInPlayerProperty, oldServantProperty);
        }
    }
}
