/*
 * Controller for the achievement notice. AchieveNotifyCallBack stores a task id, and AddReference
 * passes it to the found-or-added component before registering it. The id therefore has to be
 * stored before AddReference runs for the panel to show that task.
 */
using UnityEngine;

public class UIAhieveNotifyWnd: ViewController  
{
    private uint taskID;
    private UIAchieveNotifyComponent _comp;
    private ViAsynCallback<ViStreamUInt32, ReceiveDataTaskProperty> _achieveNotifyEventUpdateCallBack = new ViAsynCallback<ViStreamUInt32, ReceiveDataTaskProperty>(); 
    

    public UIAhieveNotifyWnd(WndModuleDefine.WNDMODULE model ,string wndName, string prefabName):
        base(model ,wndName, prefabName, -1)
    {
    }

    public UIAchieveNotifyComponent Comp
    { 
        get {return _comp; } 
    }
    

    
    public override void AddReference()
    {
        base.AddReference();
        
        _comp = WndRootGameobject.transform.Find("Anchors").
                GetComponent<UIAchieveNotifyComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").
                gameObject.AddComponent<UIAchieveNotifyComponent>();
        }
        // Hands over the id before the panel is registered, so it is in place by the panel's first
        // Show.
        _comp.setTaskId(taskID);
        AddSubPanel(_comp);
       
    }

    public void AchieveNotifyCallBack(uint TaskID)
    {
        taskID = TaskID;
    }
}
