/*
 * Window controller for the promotion component. It tracks whether the window has been opened, so
 * that CanPop allows one opening per controller instance unless extEnable is set false.
 */
using static WndModuleDefine;

public class UIPromotionADWnd : ViewController {

	private UIPromotionADCompoent _comp;
	/// <summary>
	/// Set true by Open and never reset in this class, so CanPop stays false after the first Open.
	/// </summary>
	private bool poped = false;
    private bool _extEnable = true;

	public UIPromotionADWnd (WNDMODULE model,
		                          string wndName,
		                          string prefabName )
		: base (model,
		       wndName,
		       prefabName)
	{
	}

	public UIPromotionADCompoent Comp{
		get { return _comp;}
	}

    public bool extEnable {
        set
        {
            _extEnable = value;
        }
    }

	public bool Poped{
		get { return poped;}
	}

	public bool CanPop{
        get { return _extEnable && !poped;}
	}

	public override void Open (){
		base.Open ();
		poped = true;
	}

	public override void AddReference()
	{
		// Reuses the component already on "Anchors" when present, otherwise adds one, then
		// registers it as a sub-panel.
		_comp = WndRootGameobject.transform.Find ("Anchors").GetComponent<UIPromotionADCompoent> ();
		
		if (_comp == null)
			_comp = WndRootGameobject.transform.Find ("Anchors").gameObject.AddComponent<UIPromotionADCompoent>();
		
		AddSubPanel (_comp);
	}
}
