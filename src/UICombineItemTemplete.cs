/*
 * Combine material slot that adds an owned/required count label, formatted with text 143, after
 * the base class has bound the named item display.
 */
using UnityEngine;

public class UICombineItemTemplete : UIItemTempleteWithName
{
	private UILabel _numLabel;

	public override void AddReference()
	{
		base.AddReference();
		this._numLabel = this.transform.Find("NumLabel").GetComponent<UILabel>();
	}

	protected override void _Bind()
	{
		base._Bind();

		this._SetNum();
	}

	private void _SetNum()
	{
		// The bound common data must be a CombineItemData; any other type makes this cast throw
		// InvalidCastException.
		CombineItemData item = (CombineItemData)this._GetCommonItemStruct();
		this._numLabel.text = string.Format(this._GetTextName(143), item.OwnNum, item.RequiredNum);
	}
}
