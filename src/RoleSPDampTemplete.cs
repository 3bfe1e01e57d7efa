using UnityEngine;

/// <summary>
/// A bar with a "value/max" label (fragments, SP) that eases to its target: the slider found on
/// the object or its children shows value over max, the label child "Label" the two numbers.
/// </summary>
public class RoleSPDampTemplete : UIBaseDampTemplete
{
	UISlider _slider;
	UILabel _label;
	bool _bound = false;

	public override void AddReference()
	{
		base.AddReference();
		_Bind();
	}

	void _Bind()
	{
		_bound = true;
		_slider = GetComponentInChildren<UISlider>();
		Transform label = transform.Find("Label");
		if (label != null)
		{
			_label = label.GetComponent<UILabel>();
		}
	}

	protected override void _BindData()
	{
		base._BindData();
		if (!_bound)
		{
			_Bind();
		}
		if (_slider != null)
		{
			_slider.value = _getDisplayHP();
		}
		if (_label != null)
		{
			_label.text = _currentValue + "/" + _maxValue;
		}
	}
}
