/*
 * Controls the hero activation window. It finds or adds the display component under Anchors and
 * passes the template id and the already-owned flag on to it through SetData.
 */
using UnityEngine;


public class UIFaeryActiveWnd : ViewController
{
    public UIFaeryActiveWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    { }

    private UIFaeryActiveWndComponent _comp = null;
    public UIFaeryActiveWndComponent Comp { get { return _comp; } }
    public int servantTemplateId;
    #region virtual function

    public override void Open()
    {
        base.Open();
    }

    #endregion

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFaeryActiveWndComponent>();
        if (_comp == null)
        {//处理可能异常情况
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFaeryActiveWndComponent>();
        }
        this.AddSubPanel(_comp);
    }

    public void SetData(int templateId,bool servantExist = false)
    {
		// The id is stored even when the component is not referenced yet, but then nothing is
		// forwarded. SetData must come after AddReference for the display to run.
		servantTemplateId = templateId;
        if (_comp != null)
        {
            _comp.SetData(templateId, servantExist);
        }
    }
}
