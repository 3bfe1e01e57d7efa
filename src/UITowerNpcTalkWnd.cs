/*
 * Window controller for the tower NPC talk view. AddReference takes the UITowerNpcTalkWndComponent
 * on the Anchors child, adding one if the prefab has none, and registers it as a sub panel. Open,
 * Show and Back only forward to the base controller.
 */
using UnityEngine;

public class UITowerNpcTalkWnd : ViewController
{
    /// <summary>
    /// Null until AddReference runs, so Comp returns null before that.
    /// </summary>
    private UITowerNpcTalkWndComponent _comp;

    public UITowerNpcTalkWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName)
    {
    }

    public UITowerNpcTalkWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

	public override void Open ()
	{
		base.Open ();
	}

    public override void Show()
    {
        base.Show();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").
                                       GetComponent<UITowerNpcTalkWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").
                                          gameObject.AddComponent<UITowerNpcTalkWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
