/*
 * Window controller that finds or adds the prompt-box component under "Anchors" and forwards data
 * to it.
 */
using static WndModuleDefine;

public class UIPromptBoxWnd : ViewController
{
    private UIPrompBoxCompoent _comp;

    public UIPromptBoxWnd(WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UIPrompBoxCompoent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPrompBoxCompoent>();

        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPrompBoxCompoent>();

        AddSubPanel(_comp);
    }

    /// <summary>
    /// Does nothing until AddReference has set _comp.
    /// </summary>
    public void SetData(int type, string title, string dec)
    {
        if (_comp != null)
            _comp.SetData(type, title, dec);
    }
}
