/*
 * Window controller for a rule view that finds or adds a UIRuleViewCompoment on the "Anchors"
 * child and registers it as a sub panel. Its three setters forward title and content IDs, or a
 * list of strings, to that component. Each setter does nothing until AddReference has bound the
 * component.
 */
using System.Collections.Generic;

public class UIRuleViewWnd : ViewController
{
    private UIRuleViewCompoment _comp;

    public UIRuleViewWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRuleViewCompoment Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRuleViewCompoment>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRuleViewCompoment>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// The title ID, the start/end ID range and the useNote flag are passed on unchanged.
    /// </summary>
    public void SetData(int titlelId,int startId,int endId,bool useNote = false)
    {
        if (_comp != null)
        {
            _comp.SetData(titlelId,startId,endId,useNote);
        }
    }

    public void SetDataForDoubleActivityAdvance(List<string> AdvanceList)
    {
        if (_comp != null)
        {
            _comp.initViewForDoubleAdvance(AdvanceList);
        }
    
    }

    public void SetData(int titleID, int contentID) 
    {
        if (_comp!=null)
        {
            _comp.SetData(titleID,contentID);
        }
    }


}
