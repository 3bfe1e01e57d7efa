/*
 * Controller for the difficulty window. SetData stores the activity spaces, and AddReference
 * passes them to the found-or-added component. SetData therefore has to run before AddReference
 * for the list to reach the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivityDifficultyWnd : ViewController
{

    private List<ActivitySpace> data;
    private UIActivityDifficultyWndComponent _comp;
   
   
    public UIActivityDifficultyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }
    
    public UIActivityDifficultyWndComponent Comp
    { 
        get {return _comp; } 
    }

    public override void Open()
    {
        base.Open();
        
    }

   
    public override void AddReference()
    {
        base.AddReference();
      
        _comp = WndRootGameobject.transform.Find("Anchors").
                GetComponent<UIActivityDifficultyWndComponent>();
        if (_comp == null)
        {
            IHUDObject tPanelObj = WndRootGameobject.transform.Find("Anchors").
                gameObject.AddComponent<UIActivityDifficultyWndComponent>();
            _comp = tPanelObj as UIActivityDifficultyWndComponent;
        }

        // Passes whatever list is stored at this point; an assignment that comes after
        // AddReference does not reach the component.
        _comp.SetData (data);

        AddSubPanel(_comp);
    }

    public void SetData(List<ActivitySpace> value)
    {
        data = value;
    }

}
