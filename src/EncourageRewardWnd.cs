using UnityEngine;

/// <summary>
/// UI激励奖励面板
/// </summary>
public class EncourageRewardWnd : ViewController
{
	private EncourageRewardWndComponent _comp;

    /// <summary>
    /// UI激励奖励面板
    /// </summary>
    public EncourageRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }
	
	public EncourageRewardWndComponent Comp
	{
		get{ return _comp;}
	}

	public override void Open ()
	{
		base.Open ();
	}

    /// <summary>
    /// After network loss and reconnect, the component binds its value-update callback again. This
    /// is skipped if the component does not exist yet.
    /// </summary>
    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (_comp != null)
            _comp.CompensateValueUpdateCallBackResetBind();
    }

    #region The Key Day
    /// <summary>
    /// The index of the key day
    /// </summary>
    public int theKeyDay { get; private set; }

    /// <summary>
    /// set the key day index
    /// </summary>
    /// <param name="theday"> the index of the key day </param>
    public void SetTheKeyDay(int theday)
    {
        theKeyDay = theday;
    }

    #endregion
	
	public override void Show ()
	{
		base.Show ();
	}
	
	public override void Close ()
	{
		base.Close ();
	}
	
	
	public override void Back ()
	{
		base.Back ();
	}

    public override void AddReference()
    {
		base.AddReference();
		// Like the name window, this looks for the component on "Anchors", adds it only if it is
		// missing, and registers it as a sub-panel.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<EncourageRewardWndComponent>();
		if (null == _comp)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<EncourageRewardWndComponent>();
		}
		
		AddSubPanel(_comp);
    }
}
