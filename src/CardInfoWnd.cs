/*
 * Window wrapper that finds or adds a CardInfoComponent on its Anchors child and registers it as a
 * sub-panel. SetCloseDele and ShowRewards forward to that component and do nothing until
 * AddReference has run.
 */
using UnityEngine;

public class CardInfoWnd : ViewController
{
	private CardInfoComponent _hudComp;

	public CardInfoWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName ) : base( model, wndName, prefabName )
	{}

	public CardInfoComponent HudComp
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
		base.Close ();
	}

	public override void AddReference ()
	{
		// Reuses a component already on the prefab and adds one only if it is missing.
		_hudComp = WndRootGameobject.transform.Find ( "Anchors" ).GetComponent<CardInfoComponent>();
		if ( null == _hudComp) {
			_hudComp = WndRootGameobject.transform.Find ( "Anchors" ).gameObject.AddComponent<CardInfoComponent>();
		}
		AddSubPanel( _hudComp );
	}

	public void SetCloseDele( UIDelegate.Dele backDele )
	{
		if( null != _hudComp ) {
			_hudComp.SetDele( backDele );
		}
	}


	public void ShowRewards( RewardItemDataBase kRewardCard )
	{
		if( null != _hudComp ) {
			_hudComp.SetData( kRewardCard );
		}
	}
}
