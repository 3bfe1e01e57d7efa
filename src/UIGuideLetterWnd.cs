/*
 * Wraps UIGuideLetterComponent as the resident window WND_GuidePageLetter and exposes it through
 * the guide page template interface. A GuideGroup uses it to show, fill and hide the letter popup.
 */
using UnityEngine;

public class UIGuideLetterWnd : ViewController, UIGuidePageTemplateInterface{
	
	private UIGuideLetterComponent _hudComp;
	
	public UIGuideLetterWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1) { }
	
	public UIGuideLetterComponent Comp
    {
        get { return this._hudComp; }
    }
	public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {

        // Reuses the component on the Anchors child if the prefab already has one, and otherwise
        // attaches a new one. Either way it is registered as a sub-panel.
        this._hudComp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UIGuideLetterComponent>();
        if (this._hudComp == null)
        {
            this._hudComp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIGuideLetterComponent>();
        }

        this.AddSubPanel(this._hudComp);
    }
	
	public void handleDataByID(GuideGroup parent, int pageindex)
    {
        // The resident window is activated before the labels are filled. The component's click
        // handler later destroys this same window.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageLetter);
		this._hudComp.handleDataByID(parent, pageindex);
    }
	
	/// <summary>
    /// 隐藏指引界面
    /// </summary>
    public void hidePage()
    {
        // Deactivates rather than destroys the resident window, so it can be shown again without
        // reloading.
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageLetter);
    }

    public void handleWaitingEvent(string eventName)
    {
		
        
    }
}
