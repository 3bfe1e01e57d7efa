/*
 * Window controller that wraps HeroBasicInfoComponent. AddReference takes the component from the
 * Anchors child, adding one if the prefab lacks it, and registers it as a sub panel so that Comp
 * can be used afterwards.
 */
using UnityEngine;
using System = global::System;

public class HeroBasicInfoWnd : ViewController
{
    private HeroBasicInfoComponent _comp;

    public HeroBasicInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        :base(model,wndName,prefabName,-1)
    {

    }

    public HeroBasicInfoComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

	public override void AddReference()
	{
        

	    _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<HeroBasicInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<HeroBasicInfoComponent>();
        }
        AddSubPanel(_comp);
	}
}
