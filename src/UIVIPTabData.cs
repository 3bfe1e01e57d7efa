
/// <summary>
/// Holds one VIP table row for a tab and its selected flag. Setting isSelected to a new value
/// stores it and then raises OnSelectStateChange; an equal value, or a value set with no listener
/// attached, is only stored.
/// </summary>
public class UIVIPTabData
{
	public delegate void SelectStateChangeDelegate(UIVIPTabData d);

	public SelectStateChangeDelegate OnSelectStateChange;

	private VipRewardStruct _vrs;

	public VipRewardStruct vrs
	{
		get
		{
			return _vrs;
		}
		set
		{
			_vrs = value;
		}
	}

	private bool _isSelected;

	public bool isSelected
	{
		get
		{
			return _isSelected;
		}
		set
		{
			if (value != _isSelected && OnSelectStateChange != null)
			{
				_isSelected = value;
				OnSelectStateChange(this);
			}
			else
				_isSelected = value;
		}
	}
}
