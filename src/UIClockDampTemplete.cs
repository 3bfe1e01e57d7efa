/*
 * Countdown display built on the damp base. It shows the value on its Font label, rounded up, and
 * hides the label once the target is reached.
 */
using UnityEngine;

public class UIClockDampTemplete : UIBaseDampTemplete
{
	private UILabel _clockLabel;

	public UIClockDampTemplete()
	{
	}

	public override void Show ()
	{
		base.Show ();
		_clockLabel.gameObject.SetActive (true);
	}

	public override void Hide ()
	{
		base.Hide ();
		_clockLabel.gameObject.SetActive (false);
	}

	protected override void _Init ()
	{
		base._Init ();
		_clockLabel = transform.Find ("Font").GetComponent< UILabel >();
	}

	protected override void _BindData()
	{
		base._BindData ();
		if (_clockLabel != null) {
			_clockLabel.text = _GetCDLabel ().ToString();
		}
	}

	/// <summary>
	/// Rounds a positive fraction up: 2.4 shows 3, and 2.0 shows 2.
	/// </summary>
	protected int _GetCDLabel()
	{
		int value = (int)_currentFloatValue;
		if (_currentFloatValue > value ) {
			value += 1;
		}
		return value;
	}

	protected override void _EndDamp()
	{
		_clockLabel.gameObject.SetActive (false);
	}
}
