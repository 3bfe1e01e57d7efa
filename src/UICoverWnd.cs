/*
 * Window that owns the cover component, found or added on Anchors, and forwards fade-in and
 * fade-out requests to it. Requests made before AddReference are ignored.
 */
using UnityEngine;

public class UICoverWnd : ViewController
{
	private UICoverComponent _hudComp;
	
	public UICoverWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName ) : base( model, wndName, prefabName )
	{}
	
	public UICoverComponent HudComp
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
	
	public override void AddReference ()
	{
		_hudComp = WndRootGameobject.transform.Find ( "Anchors" ).GetComponent<UICoverComponent>();
		if ( null == _hudComp) {
			_hudComp = WndRootGameobject.transform.Find ( "Anchors" ).gameObject.AddComponent<UICoverComponent>();
		}
		AddSubPanel( _hudComp );
	}

	/// <summary>
	/// A time of zero or less becomes 1 second inside the component.
	/// </summary>
	public void StartFlowIn( float time )
	{
		if( null != _hudComp ) {
			_hudComp.FlowInStart( time );
		}
	}

	public void StartFlowOut( float time )
	{
		if( null != _hudComp ) {
			_hudComp.FlowOutStart( time );
		}
	}
}
