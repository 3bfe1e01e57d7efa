/*
 * Window that holds the character creation panel and the latest random name. SetRandName always
 * stores the name but writes it into the input only while the window is open. When closed, the
 * panel picks the name up later, because CreatePlayerComp.Show reads accountName.
 */
using UnityEngine;

public class CreateCharacterWnd : ViewController
{
	private CreatePlayerComp _createPlayerComp;
	private string _accountName = string.Empty;
	
	public CreateCharacterWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName ) : base( model, wndName, prefabName )
	{}

	public string accountName 
	{
		get
		{
			return _accountName;
		}
	}

	public CreatePlayerComp createPlayerComp  
	{
		get
		{
			return _createPlayerComp;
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
		// Finds or adds the panel on CenterPanel and registers it as a sub-panel.
		_createPlayerComp = WndRootGameobject.transform.Find ( "CenterPanel" ).GetComponent<CreatePlayerComp>();
		if ( null == _createPlayerComp) {
			_createPlayerComp = WndRootGameobject.transform.Find ( "CenterPanel" ).gameObject.AddComponent<CreatePlayerComp>();
		}
		AddSubPanel(_createPlayerComp);
	}

	public void SetRandName( string newName )
	{
		_accountName = newName;
		if( !IsOpen() )
			return;

		_createPlayerComp.SetRandName ();
	}
}
