/*
 * Window that hosts the clock component and starts a 3 second countdown on request. Closing it
 * hides the component first.
 */
using UnityEngine;

public class UIClockWnd : ViewController
{
	private UIClockComponent _hudComp;
	
	public UIClockWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName ) : base( model, wndName, prefabName )
	{}
	
	public UIClockComponent HudComp
	{
		get
		{
			return _hudComp;
		}
	}
	
	public override void Open ()
	{
		base.Open ();
	}
	
	public override void Close ()
	{
		_hudComp.Hide ();
		base.Close ();
	}

	public override void Hide ()
	{
		base.Hide ();
    }
	
	public override void AddReference ()
	{
		// Finds or adds the component on Anchors.
		_hudComp = WndRootGameobject.transform.Find ( "Anchors" ).GetComponent<UIClockComponent>();
		if ( null == _hudComp) {
			_hudComp = WndRootGameobject.transform.Find ( "Anchors" ).gameObject.AddComponent<UIClockComponent>();
		}
		AddSubPanel( _hudComp );
	}
	
	public void StartClock( )
	{
		if( null != _hudComp ) {
			// Fixed at 3 seconds; nothing happens before AddReference has set the component.
			_hudComp.StartClock( 3 );
		}
	}
}
