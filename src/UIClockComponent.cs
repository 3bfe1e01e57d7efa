/*
 * Shows a countdown by driving the damp template found on AnchorCenter/Font.
 */
using UnityEngine;

public class UIClockComponent : BaseSubPanelComp
{
	private UIBaseDampTemplete _clockDamp;
	
	public UIClockComponent()
	{}
	
	public override void Show()
	{
		base.Show ();
	}
	
	public override void Hide()
	{
		base.Hide ();
	}

	public override void AddReference()
	{
		base.AddReference ();

		_clockDamp = transform.Find ("AnchorCenter/Font").GetComponent< UIBaseDampTemplete>();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener ();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener ();
	}

	/// <summary>
	/// Counts down to 0 from a start that is always 3, with both the max and the duration set to
	/// seconds. SetValue must come before SetDeltaValue so the method restarts with a gap of 0
	/// minus 3.
	/// </summary>
	public void StartClock( int seconds )
	{
		_clockDamp.Show ();
		_clockDamp.SetMaxValue (seconds);
		_clockDamp.SetProcessTime (seconds);
		_clockDamp.SetValue (3);
		_clockDamp.SetDeltaValue (0);
	}
}
