/*
 * Controller for the way-point arrow window: it binds the UIWayPointComponent panel under Anchors,
 * adding one if it is missing, and forwards rotation requests to it.
 */
using UnityEngine;

public class UIWayPoint : ViewController
{

    UIWayPointComponent _comp = null;

    public UIWayPointComponent Comp
    {
        get { return _comp; }
    }

    public UIWayPoint(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

 
    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWayPointComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWayPointComponent>();
        }
        AddSubPanel(_comp);
    }

  

    public void SetWayPointRotation(Vector3 TargetPoint)
    {
        // Requests made before AddReference binds _comp are ignored.
        if (_comp != null)
        {
            _comp.SetWayRotation(TargetPoint);
        }
    }

}
