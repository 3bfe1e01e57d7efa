/*
 * Displays one attribute-increase row. Binding writes the attribute name, the current value and
 * the added amount, each formatted by the attribute's type. SetData runs the base handling and
 * then writes the formatted added amount to the plus label. Data must be an AttributeUpData,
 * because the added amount is read through a cast.
 */
using UnityEngine;


// UI属性提升显示

public class UIAttributeUpBase : UIAttributeBase
{

	private UILabel _oldValueLabel;
	private UILabel _plusValueLabel;


	public override void AddReference()
	{
		base.AddReference();
		_oldValueLabel = transform.Find("Label").GetComponent < UILabel > ();
		_plusValueLabel = transform.Find("PlusLabel").GetComponent < UILabel > ();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();

	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void SetData(object data)
	{
		base.SetData(data);
		_StartFlow();
	}

	protected override void _Bind()
	{
		base._Bind();
		_caption.text = _GetAttributeName();
		_oldValueLabel.text = AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), _GetAttributeValue());
		_plusValueLabel.text = AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), ((AttributeUpData)_data).AttributePlusValue);
	}

	
	private void _StartFlow()
	{
		_UpdateParamValue(gameObject, AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), ((AttributeUpData)_data).AttributePlusValue));
	}

	private void _UpdateParamValue(GameObject go, object data)
	{
		_plusValueLabel.text = (string)data;
	}

	private void _ChangeValue(GameObject go, float value)
	{
		_plusValueLabel.text = ((int)value).ToString();
	}

}
